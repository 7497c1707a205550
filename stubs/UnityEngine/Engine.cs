// Stand-in for the Unity engine's player loop and services (the running scene, scene loads,
// messages, Invoke, triggers, visibility, Time, Input, Screen, Application, Resources,
// PlayerPrefs, Debug): a plain headless engine that a host program drives frame by frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;

			public Invocation(MonoBehaviour target, string method, float due, float repeat)
			{
				this.target = target; this.method = method; this.due = due; this.repeat = repeat;
			}
		}

		public const float FRAME_TIME = 0.02f;

		// What the host hands in: how to build a scene by index, the camera's view of the world,
		// and this frame's click in GUI pixels (top-left origin).
		public static Action<int> sceneBuilder;
		public static Rect view = new Rect(-10, -6, 20, 12);
		public static Vector2? click;

		// What the host reads: the running scene, the last frame's GUI draws, a requested quit.
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> draws = new List<string>();
		public static int loadedScene = -1;
		public static bool quit;

		internal static bool building;
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static HashSet<GameObject> destroying = new HashSet<GameObject>();
		internal static int requestedScene = -1;
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Print(string line) { Console.WriteLine(line); }

		// Takes an object that the host built, with its children, out of the running scene.
		public static GameObject Prefab(GameObject prefab)
		{
			prefab.isPrefab = true;
			objects.Remove(prefab);
			foreach (var child in prefab.transform.children) Prefab(child.gameObject);
			return prefab;
		}

		// Clears the scene (statics stay), has the host build the scene, then wakes it up.
		public static void LoadScene(int index)
		{
			string lastScreen = string.Join(", ", draws.Where(d => d.StartsWith("label")).Select(d => d.Split('"')[1]));
			foreach (var o in objects) o.destroyed = true;
			objects.Clear();
			draws.Clear();
			invokes.Clear();
			touching.Clear();
			destroying.Clear();
			requestedScene = -1;
			building = true;
			try { sceneBuilder(index); }
			finally { building = false; }
			loadedScene = index;
			Print("scene " + index + " loaded" + (lastScreen.Length > 0 ? " (the screen before: " + lastScreen + ")" : ""));
			AwakeAll(objects.SelectMany(o => o.components).ToList());
		}

		public static void Frame()
		{
			List<Behaviour> behaviours = Behaviours();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				if (!Live(b)) continue;
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in behaviours) if (Live(b)) Send(b, "Update");
			Time.time += Time.deltaTime;
			foreach (var call in invokes.Where(i => i.due <= Time.time).ToList())
			{
				if (call.target.gameObject.destroyed || !call.target.gameObject.activeInHierarchy) continue;
				if (call.repeat > 0) call.due += call.repeat;
				else invokes.Remove(call);
				Send(call.target, call.method);
			}
			Triggers();
			foreach (var r in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Renderer>()).Where(r => r != null).ToList())
			{
				if (InView(r.bounds) == r.visible) continue;
				r.visible = !r.visible;
				SendAll(r.gameObject, r.visible ? "OnBecameVisible" : "OnBecameInvisible");
			}
			draws.Clear();
			foreach (var b in Behaviours()) if (Live(b)) Send(b, "OnGUI");
			foreach (var o in destroying.ToList()) Remove(o);
			destroying.Clear();
			if (requestedScene >= 0) LoadScene(requestedScene);
		}

		public static bool InView(Bounds bounds)
		{
			return bounds.Intersects(new Bounds(new Vector3(view.x + view.width / 2, view.y + view.height / 2, 0), new Vector3(view.width, view.height, 0)));
		}

		private static void Triggers()
		{
			var colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var pair = (colliders[i], colliders[j]);
					// Any two overlapping colliders get OnTriggerEnter in this stub, whereas Unity
					// needs a trigger collider and a Rigidbody; no OnTriggerStay or OnTriggerExit
					// is ever sent.
					if (!colliders[i].bounds.Intersects(colliders[j].bounds)) continue;
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					SendAll(colliders[i].gameObject, "OnTriggerEnter", colliders[j]);
					SendAll(colliders[j].gameObject, "OnTriggerEnter", colliders[i]);
				}
			}
			touching = now;
		}

		private static void Remove(GameObject o)
		{
			o.destroyed = true;
			objects.Remove(o);
			invokes.RemoveAll(i => i.target.gameObject == o);
			foreach (var child in o.transform.children.ToList()) Remove(child.gameObject);
		}

		private static List<Behaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
		}

		private static bool Live(Behaviour b)
		{
			return b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		internal static void AwakeAll(List<Component> components)
		{
			foreach (var c in components) if (c.gameObject.activeInHierarchy) Send(c, "Awake");
		}

		private static void SendAll(GameObject o, string message, params object[] args)
		{
			foreach (var b in o.components.OfType<Behaviour>().ToList()) if (Live(b)) Send(b, message, args);
		}

		// Calls the message on the component's class when it has one, public or not.
		private static void Send(Component target, string message, params object[] args)
		{
			var key = (target.GetType(), message, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
					null, args.Select(a => a.GetType()).ToArray(), null);
			}
			if (method == null) return;
			try { method.Invoke(target, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		// Copies an object with its children and components into the running scene.
		internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> clones)
		{
			var copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, activeSelf = source.activeSelf };
			copy.components.Clear();
			clones[source] = copy;
			foreach (var c in source.components)
			{
				var cc = (Component)c.ShallowCopy();
				cc.gameObject = copy;
				if (cc is Behaviour b) b.started = false;
				if (cc is Renderer r) r.material = new Material { color = r.material.color, mainTexture = r.material.mainTexture };
				if (cc is Transform t)
				{
					copy.transform = t;
					t.children = new List<Transform>();
					t.parentTransform = parent;
					parent?.children.Add(t);
				}
				copy.components.Add(cc);
				clones[c] = cc;
			}
			foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, clones);
			return copy;
		}

		// Points a copied component's references into the copied hierarchy, as Unity does.
		internal static void Remap(Component component, Dictionary<object, object> clones)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					if (value != null && !(value is Transform && field.DeclaringType == typeof(Transform)) && clones.TryGetValue(value, out object mapped))
					{
						field.SetValue(component, mapped);
					}
				}
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;

		public static float deltaTime { get { return Engine.FRAME_TIME * timeScale; } }
	}

	public enum KeyCode { Escape }

	// Set by the host before a frame.
	public static class Input
	{
		public static HashSet<string> keys = new HashSet<string>();
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseButton;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Only button 0 can ever read as pressed.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 800 by 480 here, whereas Unity reports the real display
		/// size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English, Spanish, French, Turkish, Unknown }

	public static class Application
	{
		/// <summary>
		/// Reachability is read once at start-up, whereas Unity reports the current state each time
		/// it is read.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable()
			? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "es": return SystemLanguage.Spanish;
					case "fr": return SystemLanguage.French;
					case "tr": return SystemLanguage.Turkish;
					// Languages other than these four give Unknown.
					default: return SystemLanguage.Unknown;
				}
			}
		}

		public static void LoadLevel(int index) { Engine.requestedScene = index; }
		/// <summary>
		/// This prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open " + url); }

		public static void Quit()
		{
			Engine.Print("quit");
			Engine.quit = true;
		}
	}

	// Textures are the PNG files under the program's Resources folder, their size read from the header.
	public static class Resources
	{
		private static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		/// <summary>
		/// The type argument is ignored; only a PNG under Resources is found, and it is read for
		/// its width and height only, with no pixels.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(Folder, path + ".png");
			return File.Exists(file) ? Read(file) : null;
		}

		public static Object[] LoadAll(string path, Type type)
		{
			return Directory.GetFiles(Path.Combine(Folder, path), "*.png").OrderBy(f => f, StringComparer.Ordinal).Select(Read).ToArray();
		}

		private static Texture2D Read(string file)
		{
			byte[] header = new byte[24];
			using (var stream = File.OpenRead(file)) stream.ReadExactly(header);
			int Size(int at) { return header[at] << 24 | header[at + 1] << 16 | header[at + 2] << 8 | header[at + 3]; }
			return new Texture2D(Size(16), Size(20)) { name = Path.GetFileNameWithoutExtension(file) };
		}
	}

	// Kept in a file that lasts between runs, one "key=value" a line.
	public static class PlayerPrefs
	{
		private static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "submarine-game", "playerprefs.txt");
		private static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				return values ??= File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }

		/// <summary>
		/// Only ints are supported, and every set rewrites the file at once, whereas Unity writes
		/// on Save or on quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message?.ToString()); }
	}
}
