/*
 * Plays the menu scene through typed commands and checks the fade-in, the music, when the options
 * appear, the banner, what each option leads to, escape, and the texts for each system language.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void OpeningFadesInPlaysMusicAndShowsOptionsAndBannerInTime()
	{
		Menu();
		Run("wait 0.5");
		// Half a second in, the cover is at alpha 0.48. By 1.9 seconds it is gone and the music
		// loops, but the options appear only after about 3 seconds.
		Assert.True(Shows("texture \"black\" (0, 0, 800, 480) alpha 0.48"));
		Run("wait 1.4");
		Assert.Contains("music: music-main-menu (loop)", Output);
		Assert.True(Find<MainMenu>()[0].fade.IsFadeOffCompleted());
		Assert.False(Shows("\"black\""));
		Assert.False(Shows("START"));
		Run("wait 1.1");
		Assert.True(Shows("text \"START\""));
		Assert.True(Shows("text \"SCORES\""));
		Assert.False(Shows("CONTINUE"));
		Run("wait 1");
		Assert.True(Shows("texture \"fullGameBanner\" (80, 96, 640, 288)"));
		Run("wait 8");
		// Nine seconds later the banner has slid 800 pixels right, off the 800-wide screen.
		Assert.True(Shows("texture \"fullGameBanner\" (880, 96, 640, 288)"));
	}

	[Fact]
	public void StartShowsLevelOneAndLoadsTheLevelsWithFreshValues()
	{
		// Start resets a leftover level 7 and score 900 to level 1, score 0 and three lives.
		GameManager.currentLevel = 7;
		GameManager.currentScore = 900;
		Menu();
		Run("wait 3\npress start\nwait 0.5");
		Assert.True(Shows("label \"LEVEL 1\""));
		Assert.True(Shows("label \"loading...\""));
		Run("wait 1.5");
		Assert.Contains("scene 1 loaded", Output);
		Assert.Equal((1, 0, 3), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes));
		Run("wait 1");
		Assert.True(Shows("label \" 03 [heart]\""));
	}

	[Fact]
	public void ContinueResumesTheSavedLevelAndValuesAndDoesNothingWithoutASave()
	{
		Menu();
		// With nothing saved, continue is not offered and no scene loads.
		Run("wait 3\npress continue\nwait 2");
		Assert.Contains("continue is not showing", Output);
		Assert.DoesNotContain("scene 1 loaded", Output);

		(GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes) = (5, 420, 2);
		// A save at level 5 with 420 points and two lives continues at level 6 with the same
		// points and lives.
		GameManager.SaveProgress();
		GameManager.NewGame();
		Menu();
		Run("wait 3");
		Assert.True(Shows("text \"CONTINUE\""));
		Run("press continue\nwait 2");
		Assert.Contains("scene 1 loaded", Output);
		Assert.Equal((6, 420, 2), (GameManager.currentLevel, GameManager.currentScore, GameManager.currentLifes));
	}

	[Fact]
	public void ScoresSignsInAndShowsTheLeaderboard()
	{
		CustomPlayGameServices.SubmitScore(250);
		Menu();
		Run("wait 3\npress scores");
		Assert.Contains("signed in", Output);
		Assert.Contains("leaderboard: best score 250", Output);
	}

	[Fact]
	public void BannerClickOpensTheFullGamePage()
	{
		Menu();
		Run("wait 3\nclick 400 240");
		Assert.Contains("open " + GameManager.URL_FULL_GAME, Output);
	}

	[Fact]
	public void EscapeQuits()
	{
		Menu();
		Run("wait 1\nesc");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TextsFollowTheSystemLanguage()
	{
		var culture = CultureInfo.CurrentUICulture;
		try
		{
			foreach (var (name, start, loading) in new[] { ("es-ES", "COMENZAR", "cargando..."), ("fr-FR", "JOUEZ", "Chargement en cours..."), ("tr-TR", "BASLA", "yükleniyor…"), ("de-DE", "START", "loading...") })
			{
				CultureInfo.CurrentUICulture = new CultureInfo(name);
				// Clearing isInitialized makes the texts load again for the new culture, and
				// German shows the English words.
				TextLibrary.isInitialized = false;
				Menu();
				Run("wait 3");
				Assert.True(Shows("text \"" + start + "\""));
				Run("press start\nwait 0.5");
				Assert.True(Shows("label \"" + loading + "\""));
			}
		}
		finally { CultureInfo.CurrentUICulture = culture; }
	}
}
