// The host's typed commands: frames, keys, tilt, clicks, the menu's buttons, spawned prefabs,
// and a print of what the last frame drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Run turns one typed line into Input or Engine state and then usually advances time through
/// Frames, so every command that waits ends with whole Engine.Frame calls and never in the middle
/// of one.
/// </summary>
public static class Host
{
	public static void Start()
	{
		// The builder has to be set before LoadScene, because LoadScene calls it to fill the
		// cleared scene; the first Frame that follows then sends Start to the menu's behaviours.
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene(Scenes.MENU);
		Engine.Frame();
	}

	public static void Run(string command)
	{
		// RemoveEmptyEntries stops doubled spaces from producing empty words; a blank line gives
		// no words, so FirstOrDefault returns null and the null case does nothing.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Parsing with the invariant culture reads "0.5" the same on every system locale; a
		// missing word throws IndexOutOfRangeException and a non-number throws FormatException.
		float Number(int at) { return float.Parse(words[at], CultureInfo.InvariantCulture); }
		switch (words.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				Frames(Number(1));
				break;
			// The key is held for the given seconds and then released, so "key left 0.1" keeps
			// GetKey("left") true for 5 frames.
			case "key":
				Input.keys.Add(words[1]);
				Frames(Number(2));
				Input.keys.Remove(words[1]);
				break;
			case "esc":
				// FRAME_TIME rounds to exactly one frame, so Escape counts as pressed down in a
				// single frame only.
				Input.keysDown.Add(KeyCode.Escape);
				Frames(Engine.FRAME_TIME);
				Input.keysDown.Clear();
				break;
			case "tilt":
				// Only x is set, and the value persists until the next tilt command.
				Input.acceleration = new Vector3(Number(1), 0, 0);
				break;
			case "click":
				Click(Number(1), Number(2));
				break;
			case "press":
				// Scenes keeps the menu's buttons after a switch to the levels scene, and
				// LoadScene marks their objects destroyed, so the destroyed check is what reports
				// them as not showing; one frame passes either way.
				if (Scenes.buttons.TryGetValue(words[1], out var button) && !button.text.gameObject.destroyed && button.text.gameObject.activeInHierarchy)
					button.click();
				else
					Engine.Print(words[1] + " is not showing");
				Frames(Engine.FRAME_TIME);
				break;
			case "spawn":
				// The prefabs dictionary still holds the level prefabs after a return to the menu,
				// so the scene check stops spawning there.
				if (Scenes.prefabs.TryGetValue(words[1], out GameObject prefab) && Engine.loadedScene == Scenes.LEVELS)
					Object.Instantiate(prefab, new Vector3(Number(2), Number(3), 0), prefab.transform.rotation);
				else
					Engine.Print("no prefab " + words[1] + " in this scene");
				break;
			case "screen":
				foreach (string line in Screen()) Engine.Print(line);
				break;
			default:
				Engine.Print("unknown command: " + command);
				break;
		}
	}

	public static void Frames(float seconds)
	{
		// Seconds are rounded to whole frames with round-half-to-even, so 0.05 s is 2.5 frames and
		// runs 2; a quit stops the loop early.
		for (int i = (int)System.Math.Round(seconds / Engine.FRAME_TIME); i > 0 && !Engine.quit; i--) Engine.Frame();
	}

	// A click at a screen pixel (top-left origin) for one frame; in the menu, its pointer-down too.
	public static void Click(float x, float y)
	{
		Engine.click = new Vector2(x, y);
		// Unity's mouse y counts up from the bottom, so a click at y 100 on the 480-high screen
		// becomes 380.
		Input.mousePosition = new Vector3(x, UnityEngine.Screen.height - y, 0);
		Input.mouseButton = true;
		foreach (MainMenu menu in Object.FindSceneObjectsOfType(typeof(MainMenu))) menu.ButtonDown();
		Frames(Engine.FRAME_TIME);
		// Both are cleared after the single frame, so the click is seen in that frame only.
		Engine.click = null;
		Input.mouseButton = false;
	}

	// What the last frame drew: GUI draws, showing canvas texts, and the objects in view with their
	// texture and TextMesh text.
	public static List<string> Screen()
	{
		// Copying the list matters because Frame clears draws before OnGUI refills it. Text
		// components are listed whether or not they are in view; renderers are listed only when
		// their bounds meet the view.
		var lines = new List<string>(Engine.draws);
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			var text = o.GetComponent<Text>();
			var renderer = o.GetComponent<Renderer>();
			var mesh = o.GetComponent<TextMesh>();
			if (text != null) lines.Add("text \"" + text.text + "\"");
			if (renderer != null && Engine.InView(renderer.bounds))
				lines.Add("object " + o.name + " [" + o.tag + "] at " + o.transform.position
					+ (renderer.material.mainTexture != null ? " texture \"" + renderer.material.mainTexture.name + "\"" : "")
					+ (mesh != null ? " text \"" + mesh.text + "\"" : ""));
		}
		return lines;
	}
}
