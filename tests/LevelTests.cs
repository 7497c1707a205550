/*
 * Plays the levels scene through typed commands and checks what it draws, prints and keeps. Each
 * test loads a level with Level, drives time, keys and clicks with Run, places objects with Spawn
 * or Sink, then reads the screen with Shows and the state with Find and the statics.
 */
using System.Linq;
using System.Runtime.Loader;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	[Fact]
	public void OpeningFadesInToPlayAndABossLevelShowsItsCaptainBeforeTheBossComes()
	{
		Level(1);
		Run("wait 0.5");
		// Half a second in, the black cover is half faded.
		Assert.True(Shows("texture \"black\" (0, 0, 800, 480) alpha 0.50"));
		Run("wait 0.6");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.False(Shows("\"black\""));

		Level(5);
		Assert.Contains("music: music-main-menu (loop)", Output);
		Run("wait 1.5");
		Assert.Equal(Simulator.STATE_BOSS_INFO, Simulator.state);
		Assert.True(Shows("texture \"boss-01\""));
		Assert.True(Shows("Midgard Surt"));
		Run("wait 3");
		Assert.Empty(Find<Submarine>());
		// Only the click at 675, 88 lets the boss come, since three seconds without it leave no
		// submarine.
		Run("click 675 88\nwait 1.1");
		Assert.Equal(Simulator.STATE_PLAYING, Simulator.state);
		Assert.Contains(Find<Submarine>(), s => s.isBoss);
	}

	[Fact]
	public void SubmarinesComeEveryFourSecondsUpToTheLevelsCountFourAtOnceAndTurnAtTheEdges()
	{
		Level(3);
		Run("wait 1.6");
		Submarine first = Find<Submarine>().Single();
		int direction = first.currentDirection;
		// The first submarine enters 13 units from the centre, on either side.
		Assert.Equal(10 + 3, System.Math.Abs(first.transform.position.x), 0);
		Run("wait 2.5");
		Assert.Equal(2, Find<Submarine>().Length);
		Run("wait 8");
		Assert.Equal(3, Find<Submarine>().Length);
		Run("wait 8");
		// Three are out at about 12 seconds and still three eight seconds later, so level 3 caps
		// the count at three; by then the first has turned at an edge.
		Assert.Equal(3, Find<Submarine>().Length);
		Assert.NotEqual(direction, first.currentDirection);

		Level(9);
		Run("wait 21");
		Assert.Equal(4, Find<Submarine>().Length);
	}

	[Fact]
	public void TheShipSteersWithKeysAndTiltAndStaysOnScreen()
	{
		Level(1);
		Run("wait 1.1\nkey right 1");
		Ship ship = Find<Ship>()[0];
		// One second of the right key moves the ship from 0 to 5.4, so it moves 5.4 units a
		// second.
		Assert.Equal(5.4f, ship.transform.position.x, 2);
		Run("key right 2");
		// Two more seconds would reach 16.2, but the ship stops at 9.
		Assert.Equal(9f, ship.transform.position.x, 2);
		Run("key left 1");
		Assert.Equal(3.6f, ship.transform.position.x, 2);
		Run("tilt 1\nwait 0.5");
		// Half a second of full tilt is 25 frames of 0.05 times 1.8, which adds 2.25 for a total
		// of 5.85.
		Assert.Equal(3.6f + 25 * 0.05f * 1.8f, ship.transform.position.x, 2);
		Assert.Contains("animation: turn-right", Output);
		Run("tilt -1\nwait 0.1");
		Assert.Contains("animation: turn-left", Output);
	}

	[Fact]
	public void EnemyMissilesHitTheShipOrSplashAndCountersAndNuclearBlastsStopThem()
	{
		Level(1);
		Run("wait 1.1");
		// A missile at 0, 3 reaches the ship and takes one of its three lives.
		Spawn("missile", 0, 3);
		Run("wait 0.5");
		Assert.Equal(2, GameManager.currentLifes);
		Assert.Contains("sound: explosion-ship-damage", Output);

		Spawn("missile", 6, 2);
		Run("wait 1");
		Assert.Contains("sound: explosion-water-surface", Output);
		Assert.Contains(Engine.objects, o => o.tag == "splash");

		// A counter just above a missile destroys it and counts as effective.
		GameObject missile = Spawn("missile", -5, 0);
		Spawn("counter", -5, 0.3f);
		Run("wait 0.1");
		Assert.True(missile.destroyed);
		Assert.Equal(1, Simulator.COUNTER_EFFECTIVE);

		GameObject nuclear = Spawn("missile_nuclear", 5, -2);
		Spawn("nuclear_explosion", 5, -2);
		Run("wait 0.1");
		Assert.True(nuclear.destroyed);
	}

	[Fact]
	public void AChargeSinksASubmarineAndScores()
	{
		Level(2);
		Run("wait 1.1");
		Submarine submarine = Spawn("submarine_0", 0, 1).GetComponent<Submarine>();
		Run("wait 0.02");
		float y = submarine.transform.position.y;
		// A sunk submarine_0 scores 10, then drifts more than half a unit down in a second.
		Sink(submarine);
		Assert.Equal(10, Simulator.desireScore);
		Assert.Equal(1, Simulator.SUBMARINES_DEFEATED);
		Assert.Contains("sound: explosion-underwater", Output);
		Run("wait 1");
		Assert.True(submarine.transform.position.y < y - 0.5f);
	}

	[Fact]
	public void APowerUpRisesBobsOnTheSurfaceAndTheShipCollectsIt()
	{
		Level(1);
		Run("wait 1.1");
		GameObject pow = Spawn("pow", 6, 0);
		Run("wait 5");
		float y = pow.transform.position.y;
		Assert.InRange(y, 4, 4.5f);
		Run("wait 1");
		Assert.NotEqual(y, pow.transform.position.y);
		// Moving right for 1.2 seconds at 5.4 a second carries the ship from 0 to about 6.5, over
		// the power-up at 6.
		Run("key right 1.2\nwait 0.1");
		Assert.True(pow.destroyed);
		Assert.Contains("sound: power-up", Output);
	}

	[Fact]
	public void TheHudShowsTwoDigitCountsTheScoreCountingUpTheBonusAndTheBackButton()
	{
		Level(1);
		Run("wait 0.5");
		// The counts stay hidden until the fade ends, and the back button starts off screen at x
		// -147, then slides to 2, 410.
		Assert.False(Shows("[heart]"));
		Assert.True(Shows("texture \"skip\" (-147,"));
		Run("wait 0.6");
		Assert.True(Shows("label \" 03 [heart]\""));
		Assert.True(Shows("label \" 03 [counter]\""));
		Assert.True(Shows("label \" 00 [nuclear]\""));
		Run("wait 2");
		Assert.True(Shows("texture \"skip\" (2, 410, 64, 64)"));
		// One frame after the target becomes 1000 the display reads 500, and a second later it
		// reads 1000 with the x2 bonus.
		Simulator.desireScore = 1000;
		Run("wait 0.02");
		Assert.True(Shows("label \"0000500\""));
		Simulator.SCORE_BONUS = 2;
		Run("wait 1");
		Assert.True(Shows("label \"0001000\""));
		Assert.True(Shows("label \"x2\""));
	}

	[Fact]
	public void AWonLevelShowsPerfectDoublesTheScorePlaysTheJingleAndGoesOn()
	{
		Level(1);
		Run("wait 2");
		// Sinking the only submarine with no missed charge doubles the score to 2 ×
		// SCORE_SUBMARINE × SCORE_BONUS.
		Sink(Find<Submarine>().Single());
		Run("wait 0.5");
		Assert.True(Shows("label \"-PERFECT-\""));
		Assert.True(Shows("label \"(score x 2)\""));
		Assert.Equal(2 * Simulator.SCORE_SUBMARINE * Simulator.SCORE_BONUS, GameManager.currentScore);
		// The newline right after the jingle's name shows that it plays without looping.
		Assert.Contains("music: music-level-completed\n", Output);
		Run("wait 8");
		Assert.True(Shows("texture \"black\" (0, 0, 800, 480) alpha 0.44"));
		Assert.False(Shows("LEVEL 2"));
		Run("wait 1");
		// After nine seconds the draw list starts with the black cover, the loading text and LEVEL
		// 2, and 1.5 seconds later the scene reloads at level 2.
		Assert.Equal(new[] { "texture \"black\" (0, 0, 800, 480)", "label \"loading...\" (20, 420, 800, 48)", "label \"LEVEL 2\" (320, 192, 800, 48)" }, Host.Screen().Take(3));
		Run("wait 1.5");
		Assert.Contains("scene 1 loaded", Output);
		Assert.Equal(2, GameManager.currentLevel);
	}

	[Fact]
	public void AWonBossLevelAsksToSaveAndEitherWayGoesOnAfterAnInterstitial()
	{
		// Clicking 500, 300 declines and leaves savedLevel at 0, while 300, 300 saves level 6;
		// either answer requests an interstitial and leads to level 6.
		foreach (var (answer, savedLevel) in new[] { ("click 500 300", 0), ("click 300 300", 6) })
		{
			Level(5);
			Run("wait 1.5\nclick 675 88\nwait 3.2");
			foreach (Submarine submarine in Find<Submarine>()) Sink(submarine);
			Run("wait 3");
			Assert.True(Shows("label \"¿Save progress?\""));
			Run(answer);
			Assert.Contains("interstitial ad requested", Output);
			Assert.Equal(savedLevel, PlayerPrefs.GetInt("savedLevel"));
			Run("wait 1.5");
			Assert.False(Shows("Save progress?"));
			Run("wait 9.5");
			Assert.Equal(6, GameManager.currentLevel);
		}
	}

	[Fact]
	public void LosingTheLastLifeIsGameOverAndRetryRestartsTheLevelOrGoesToTheMenu()
	{
		GameManager.currentLifes = 1;
		GameManager.currentScore = 50;
		// Retry at 300, 300 reloads level 2 with one life and 50 points, dropping the 80 that was
		// set as the target before dying.
		Level(2);
		Run("wait 2");
		Simulator.desireScore = 80;
		Spawn("missile", 0, 3);
		Run("wait 0.5");
		Assert.Contains("sound: explosion-ship-death", Output);
		Assert.True(Shows("label \"GAME OVER\""));
		Run("wait 4");
		Assert.True(Shows("label \"Retry level?\""));
		Run("click 300 300\nwait 0.1");
		Assert.Contains("scene 1 loaded", Output);
		Assert.Equal((2, 1, 50), (GameManager.currentLevel, GameManager.currentLifes, GameManager.currentScore));

		Run("wait 1");
		// After a second death, answering 500, 300 at the retry question loads the menu scene.
		Spawn("missile", 0, 3);
		Run("wait 4.5\nclick 500 300\nwait 1.1");
		Assert.Contains("scene 0 loaded", Output);
	}

	[Fact]
	public void EscapeOrTheBackButtonPausesAndAsksToGoBackToTheMenu()
	{
		Level(1);
		// Escape stops time and asks to go back, and clicking 500, 300 declines and resumes at
		// time scale 1.
		Run("wait 1.1\nesc\nwait 0.6");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("label \"Back to menu?\""));
		Run("click 500 300");
		Assert.Equal((Simulator.STATE_PLAYING, 1f), (Simulator.state, Time.timeScale));
		Run("esc\nclick 500 300\nwait 1");
		Assert.Equal((Simulator.STATE_PLAYING, 1f), (Simulator.state, Time.timeScale));
		// The back button at 2, 410, 64 pixels wide, takes the click at 30, 440 and pauses, and
		// 300, 300 then loads the menu.
		Run("wait 1\nclick 30 440");
		Assert.Equal(Simulator.STATE_PAUSED, Simulator.state);
		Run("click 300 300\nwait 1.1");
		Assert.Contains("scene 0 loaded", Output);
	}

	[Fact]
	public void ReachingLevelFiftyOnlineUnlocksLieutenantForTheNextRunsToo()
	{
		void ReachLevelFifty()
		{
			Level(50);
			Run("wait 1.5\nclick 675 88\nwait 3");
			Simulator.state = Simulator.STATE_NEXT_LEVEL;
			Run("wait 1.5");
		}
		// Reaching level 50 offline unlocks nothing, while the same run online plays the
		// achievement sound.
		Achievement.UNL_LIEUTENANT = false;
		Application.internetReachability = NetworkReachability.NotReachable;
		ReachLevelFifty();
		Assert.DoesNotContain("sound: achievement", Output);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		ReachLevelFifty();
		Assert.Contains("sound: achievement", Output);

		// A collectible load context loads both assemblies afresh, so their statics start over.
		// Pointed at the same PlayerPrefs file, the new Achievement reads UNL_LIEUTENANT as true,
		// which shows the unlock was stored.
		var nextRun = new AssemblyLoadContext("next run", true);
		nextRun.LoadFromAssemblyPath(typeof(PlayerPrefs).Assembly.Location).GetType("UnityEngine.PlayerPrefs").GetProperty("path").SetValue(null, PlayerPrefs.path);
		var achievement = nextRun.LoadFromAssemblyPath(typeof(Achievement).Assembly.Location).GetType("Achievement");
		Assert.True((bool)achievement.GetField("UNL_LIEUTENANT").GetValue(null));
		nextRun.Unload();

		// With the flag cleared in memory, going on to level 51 sets it again.
		Achievement.UNL_LIEUTENANT = false;
		Level(50);
		Run("wait 1.5\nclick 675 88\nwait 0.5");
		Simulator.state = Simulator.STATE_NEXT_LEVEL;
		Run("wait 2.5");
		Assert.Equal(51, GameManager.currentLevel);
		Assert.True(Achievement.UNL_LIEUTENANT);
	}

	[Fact]
	public void ARisingScoreIsSubmittedToTheLeaderboard()
	{
		Level(1);
		Run("wait 2");
		Sink(Find<Submarine>().Single());
		Run("wait 0.5");
		Assert.True(GameManager.currentScore > 0);
		Assert.Equal(GameManager.currentScore, CustomPlayGameServices.bestScore);
	}

	[Fact]
	public void EffectsExpireGrowFadeMoveAndSlide()
	{
		Level(1);
		Run("wait 1.1");
		GameObject explosion = Spawn("explosion", 0, 0), smoke = Spawn("smoke", 0, 0), wave = Spawn("nuclear_explosion", 0, -3);
		GameObject score = Spawn("scoreUp", 0, 0), charge = Spawn("charge", -8, 2);
		// Half a second in, the wave has grown to height 2, the pop-up has risen past 0.4 and
		// faded below alpha 0.7, and the charge has sunk from y 2 to about 1.
		Run("wait 0.5");
		Assert.Equal(2, wave.transform.localScale.y, 2);
		Assert.True(score.transform.position.y > 0.4f && score.GetComponent<Renderer>().material.color.a < 0.7f);
		Assert.Equal(1, charge.transform.position.y, 1);
		Run("wait 0.6");
		// The explosion is gone by 1.1 seconds while the smoke stays; the wave and pop-up go by
		// 2.1 and the smoke by 3.1.
		Assert.True(explosion.destroyed && !smoke.destroyed);
		Run("wait 1");
		Assert.True(wave.destroyed && score.destroyed);
		Run("wait 1");
		Assert.True(smoke.destroyed);

		Menu();
		Run("wait 3\npress start\nwait 0.1");
		Assert.True(Shows("label \"LEVEL 1\" (320, 192,"));
	}
}
