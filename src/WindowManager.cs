/*
 * Computes the popup, button, image and banner rects once from the current Screen size. Every rect
 * stays zero until Initialize runs, and none is recomputed if the size changes. Part scales
 * fractions of a window into sizes relative to that window.
 */
using System;
using UnityEngine;

// The named rects of the windows, from the screen size. Buttons and images are relative to their window.
[Serializable]
public class WindowManager : MonoBehaviour
{
	[NonSerialized]
	public static Rect rectScreen;

	[NonSerialized]
	public static Rect rectPopupWindow;

	[NonSerialized]
	public static Rect rectPopupWindowBig;

	[NonSerialized]
	public static Rect rectButtonYes;

	[NonSerialized]
	public static Rect rectButtonNo;

	[NonSerialized]
	public static Rect rectButtonYesBig;

	[NonSerialized]
	public static Rect rectButtonNoBig;

	[NonSerialized]
	public static Rect rectImageAndTextWindow;

	[NonSerialized]
	public static Rect rectImageOnImageAndText;

	[NonSerialized]
	public static Rect rectTextOnImageAndText;

	[NonSerialized]
	public static Rect rectButtonClose;

	[NonSerialized]
	public static Rect rectFullGameBanner;

	[NonSerialized]
	public static Texture closeTexture;

	public static void Initialize()
	{
		float width = Screen.width;
		float height = Screen.height;
		rectScreen = new Rect(0, 0, width, height);
		// On an 800 by 480 screen this is (200, 120, 400, 240), a half-size window in the centre.
		rectPopupWindow = new Rect(width / 4, height / 4, width / 2, height / 2);
		rectPopupWindowBig = new Rect(width / 8, height / 8, 3 * width / 4, 3 * height / 4);
		// With the 400 by 240 popup, the yes button is (40, 144, 140, 72), relative to the popup.
		rectButtonYes = Part(rectPopupWindow, 0.1f, 0.6f, 0.35f, 0.3f);
		rectButtonNo = Part(rectPopupWindow, 0.55f, 0.6f, 0.35f, 0.3f);
		rectButtonYesBig = Part(rectPopupWindowBig, 0.1f, 0.7f, 0.35f, 0.2f);
		rectButtonNoBig = Part(rectPopupWindowBig, 0.55f, 0.7f, 0.35f, 0.2f);
		rectImageAndTextWindow = new Rect(width / 10, height / 10, 8 * width / 10, 8 * height / 10);
		rectImageOnImageAndText = Part(rectImageAndTextWindow, 0.05f, 0.15f, 0.35f, 0.7f);
		rectTextOnImageAndText = Part(rectImageAndTextWindow, 0.45f, 0.15f, 0.5f, 0.7f);
		// The height fraction is scaled by width / height so the button comes out square: on 800
		// by 480, the 640 by 384 window gives 64 by 64.
		rectButtonClose = Part(rectImageAndTextWindow, 0.88f, 0.02f, 0.1f, 0.1f * width / height);
		rectFullGameBanner = new Rect(width / 10, height / 5, 8 * width / 10, 3 * height / 5);
		// This is null when no "close" texture can be loaded.
		closeTexture = (Texture) Resources.Load("close", typeof(Texture2D));
	}

	// A part of a window, in fractions of its size, relative to the window.
	private static Rect Part(Rect window, float x, float y, float width, float height)
	{
		return new Rect(window.width * x, window.height * y, window.width * width, window.height * height);
	}
}
