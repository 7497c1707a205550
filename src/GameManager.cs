/*
 * Keeps the run's state in statics that outlive scene loads, and moves it to and from PlayerPrefs.
 * Initialize chooses the language and reads the continue flag and ranked score. NewGame resets the
 * run, SaveProgress writes it with the level already advanced, and LoadGame reads it back.
 * NextLevel and BackToMenu only ask Application to load a scene by index.
 */
using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// LEFT and LOAD_MENU take the default 0; LOAD_MENU matches the menu scene index.
	/// </summary>
	[NonSerialized]
	public static int DIRECTION_LEFT;

	[NonSerialized]
	public static int DIRECTION_RIGHT = 1;

	[NonSerialized]
	public static int DIRECTION_UP = 2;

	[NonSerialized]
	public static int DIRECTION_DOWN = 3;

	[NonSerialized]
	public static int LOAD_MENU;

	[NonSerialized]
	public static int LOAD_LEVELS = 1;

	[NonSerialized]
	public static string URL_DIGITAL_STORE = "http://www.games.harborpixel.example";

	[NonSerialized]
	public static string URL_FULL_GAME = "http://www.games.harborpixel.example/full-game";

	[NonSerialized]
	public static string URL_POST_SCORE = "http://www.games.harborpixel.example/score?points=";

	[NonSerialized]
	public static string LANGUAGE = "en";

	[NonSerialized]
	public static int currentLevel = 1;

	[NonSerialized]
	public static int currentScore;

	[NonSerialized]
	public static int currentLifes = 3;

	[NonSerialized]
	public static int currentCounters = 3;

	[NonSerialized]
	public static int currentNuclears;

	[NonSerialized]
	public static int rankedScore;

	[NonSerialized]
	public static bool allowContinue;

	public static void Initialize()
	{
		SystemLanguage language = Application.systemLanguage;
		// Any language other than Spanish, French or Turkish falls back to "en".
		if (language == SystemLanguage.Spanish)
			LANGUAGE = "es";
		else if (language == SystemLanguage.French)
			LANGUAGE = "fr";
		else if (language == SystemLanguage.Turkish)
			LANGUAGE = "tr";
		else
			LANGUAGE = "en";
		allowContinue = PlayerPrefs.GetInt("allowContinue") == 1;
		rankedScore = PlayerPrefs.GetInt("rankedScore");
	}

	public static void NewGame()
	{
		currentLevel = 1;
		currentScore = 0;
		currentLifes = 3;
		currentCounters = 3;
		currentNuclears = 0;
	}

	public static void LoadGame()
	{
		// Each missing key reads as 0, so loading before any SaveProgress gives level 0 and zero
		// lives.
		currentLevel = PlayerPrefs.GetInt("savedLevel");
		currentScore = PlayerPrefs.GetInt("savedScore");
		currentLifes = PlayerPrefs.GetInt("savedLifes");
		currentCounters = PlayerPrefs.GetInt("savedCounters");
		currentNuclears = PlayerPrefs.GetInt("savedNuclears");
	}

	// Saved once the level is won, so that CONTINUE resumes at the next one.
	public static void SaveProgress()
	{
		// The saved level is one ahead, so a run won at level 3 continues at 4; currentLevel
		// itself is left unchanged here.
		PlayerPrefs.SetInt("savedLevel", currentLevel + 1);
		PlayerPrefs.SetInt("savedScore", currentScore);
		PlayerPrefs.SetInt("savedLifes", currentLifes);
		PlayerPrefs.SetInt("savedCounters", currentCounters);
		PlayerPrefs.SetInt("savedNuclears", currentNuclears);
		PlayerPrefs.SetInt("allowContinue", 1);
		allowContinue = true;
	}

	public static void SetRankedScore()
	{
		// The ranked score is overwritten even when the new score is lower.
		rankedScore = currentScore;
		PlayerPrefs.SetInt("rankedScore", rankedScore);
	}

	public static string GenerateScoreString()
	{
		return URL_POST_SCORE + rankedScore;
	}

	public static void NextLevel()
	{
		// The level is incremented before the load is requested, so the next levels scene sees the
		// new value.
		currentLevel++;
		Application.LoadLevel(LOAD_LEVELS);
	}

	public static void BackToMenu()
	{
		Application.LoadLevel(LOAD_MENU);
	}
}
