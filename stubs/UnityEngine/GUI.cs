// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent) and its UI text (UnityEngine.UI.Text): each draw is recorded in Engine.draws for the
// host to print, in screen pixels, with GUI.color's alpha when it is below 1; a button is pressed
// when this frame's click lies inside it.
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle
	{
		public Font font;

		public float CalcHeight(GUIContent content, float width) { return 20 * (content.text.Count(c => c == '\n') + 1); }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle window = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public class GUIContent
	{
		public string text;
		public Texture image;

		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin = new GUISkin();
		public static bool changed;
		public static Color color = Color.white;

		// Where the window being drawn begins: rects inside it are relative to it.
		private static Vector2 origin;

		private static Rect Place(Rect r) { return new Rect(r.x + origin.x, r.y + origin.y, r.width, r.height); }

		internal static void Record(string kind, string text, Rect position)
		{
			Engine.draws.Add(kind + " \"" + (text ?? "").Replace('\n', ' ') + "\" " + Place(position)
				+ (color.a < 1 ? " alpha " + color.a.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) : ""));
		}

		public static void Label(Rect position, string text) { Record("label", text, position); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, position); }

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Record("label", content.text + (content.image == null ? "" : " [" + content.image.name + "]"), position);
		}

		public static void DrawTexture(Rect position, Texture image) { Record("texture", image.name, position); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static bool Button(Rect position, string text)
		{
			Record("button", text, position);
			return Engine.click.HasValue && Place(position).Contains(Engine.click.Value);
		}

		public static bool Button(Rect position, Texture image) { return Button(position, "[" + image.name + "]"); }

		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue) { return value; }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("window", text, clientRect);
			origin = new Vector2(clientRect.x, clientRect.y);
			try { func(id); }
			finally { origin = new Vector2(0, 0); }
			return clientRect;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.Record("label", text, new Rect(0, 0, 0, 0)); }

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text) { return GUI.Window(id, screenRect, func, text); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
