/*
 * Plays levels to check the rules: which boss comes, score bonuses and perfect doubling, power-up
 * effects, how many hits submarines and the boss take, nuclear chains, and when launchers fire.
 * Most tests turn waves off so that only spawned submarines appear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void TheBossFollowsTheTensOfTwiceTheLevelAndLevel25SendsBoss5Waves()
	{
		// The boss is the tens digit of twice the level, with 0 read as 10: level 45 gives 90 and
		// boss 9, 55 gives 110 and boss 1, and 100 gives 200 and boss 10.
		foreach (var (level, boss) in new[] { (5, 1), (45, 9), (50, 10), (55, 1), (100, 10) })
		{
			Assert.Equal(boss, Level(level).bossLevel);
		}
		// Level 25 gives 50 and boss 5, and four seconds after the captain click two boss_5
		// submarines are out.
		Level(25);
		Run("wait 1.5\nclick 675 88\nwait 4");
		Assert.All(Find<Submarine>(), s => Assert.Equal("boss_5(Clone)", s.gameObject.name));
		Assert.Equal(2, Find<Submarine>().Length);
	}

	[Fact]
	public void HitsInARowMultiplyTheScoreWithPopUpsTheSeabedResetsTheBonusAndABonusSubmarineDropsAPowerUp()
	{
		Level(3, false);
		Run("wait 1.1");
		Submarine first = Spawn("submarine_0", -4, 1).GetComponent<Submarine>(), bonus = Spawn("submarine_bonus", 4, 1).GetComponent<Submarine>();
		Run("wait 0.02");
		Sink(first);
		Sink(bonus);
		// Two sinks in a row total 30 points and show one x2 pop-up, and the bonus submarine
		// leaves a power-up.
		Assert.Equal(10 + 20, Simulator.desireScore);
		Assert.Equal("x2", Find<TextMesh>().Single().text);
		Assert.Single(Find<PowManager>());
		// A charge that reaches the seabed at y -4 resets the bonus and loses the perfect
		// doubling.
		Spawn("charge", 0, -4);
		Run("wait 0.3");
		Assert.Equal(0, Simulator.SCORE_BONUS);
		Assert.False(Simulator.IS_PERFECT);
	}

	[Fact]
	public void AMissedChargeLosesThePerfectDoubling()
	{
		Level(1);
		Run("wait 1.1");
		// This charge misses, so the level's score stays undoubled and no PERFECT label shows.
		Spawn("charge", 5, -4);
		Run("wait 1");
		Sink(Find<Submarine>().Single());
		Run("wait 1");
		Assert.Equal(Simulator.SCORE_SUBMARINE * Simulator.SCORE_BONUS, GameManager.currentScore);
		Assert.False(Shows("PERFECT"));
	}

	[Fact]
	public void EachPowerUpKindHasItsEffect()
	{
		Level(1, false);
		Run("wait 1.1");
		Ship ship = Find<Ship>()[0];
		ship.mineButton.enabled = false;
		void Collect(int kind)
		{
			PowManager pow = Spawn("pow", 0, 2).GetComponent<PowManager>();
			Run("wait 0.02");
			// The kind is set after the first frame, replacing whatever kind the spawned power-up
			// took.
			pow.powType = kind;
			Run("wait 1.5");
			Assert.True(pow.gameObject.destroyed);
		}
		Collect(PowManager.TYPE_LIFE);
		Collect(PowManager.TYPE_COUNTER);
		Collect(PowManager.TYPE_NUCLEAR);
		// Lives go from 3 to 4, counters from 3 to 6 and nuclears from 0 to 1, and the mine button
		// turns back on.
		Assert.Equal((4, 6, 1), (GameManager.currentLifes, GameManager.currentCounters, GameManager.currentNuclears));
		Assert.True(ship.mineButton.enabled);
		Collect(PowManager.TYPE_CHARGE);
		Assert.True(ship.IsOnChargePow());
		Collect(PowManager.TYPE_SPEED);
		Run("key right 0.5");
		// The speed power-up multiplies 5.4 a second by 1.7, so half a second from x 0 gives 4.59.
		Assert.Equal(3 * 1.8f * 1.7f * 0.5f, ship.transform.position.x, 2);
	}

	[Fact]
	public void SubmarinesEndureTheirHitsAndTheBossHealthBarFollowsTheBoss()
	{
		Level(2, false);
		Run("wait 1.1");
		Submarine submarine = Spawn("submarine_2", 0, 1).GetComponent<Submarine>();
		Run("wait 0.02");
		Spawn("charge", 0, 1);
		Run("wait 0.04");
		Spawn("charge", 0, 1);
		Run("wait 0.04");
		// A submarine_2 survives two charges and scores nothing until sunk, then scores 30.
		Assert.True(submarine.IsAlive());
		Assert.Equal(0, Simulator.desireScore);
		Sink(submarine);
		Assert.Equal(10 * 3, Simulator.desireScore);

		Level(5, false);
		Run("wait 1.5\nclick 675 88\nwait 1.2");
		Submarine boss = Find<Submarine>().Single(s => s.isBoss);
		int score = Simulator.desireScore;
		Assert.True(Shows("texture \"firebarScale\" (400, 16, 200, 10)"));
		Spawn("charge", boss.transform.position.x, boss.transform.position.y);
		Run("wait 0.04");
		// A single hit on the boss scores 34 and shortens its bar by 40 of the bar's 200 pixels.
		Assert.Equal(score + 34, Simulator.desireScore);
		Assert.True(Shows("texture \"firebarScale\" (400, 16, 160, 10)"));
		Sink(boss);
		// Over the score before the first hit, 34 × (1 + 2 + 3 + 4) = 340 and 136 × 5 = 680 add
		// 1020 in all.
		Assert.Equal(score + 34 * (1 + 2 + 3 + 4) + 136 * 5, Simulator.desireScore);
		Assert.Equal(0, GraphicsInterface.bossHealth);
	}

	[Fact]
	public void AChargeOnANuclearMineBlowsUpEverySubmarineAndOnANuclearMissileDestroysIt()
	{
		Level(2, false);
		Run("wait 1.1");
		Submarine[] submarines = { Spawn("submarine_0", -8, 1).GetComponent<Submarine>(), Spawn("submarine_1", 8, 2).GetComponent<Submarine>() };
		Run("wait 0.02");
		// A charge on a nuclear mine sinks both submarines, even at x -8 and 8.
		Spawn("mine_nuclear", 0, -2);
		Spawn("charge", 0, -2);
		Run("wait 0.04");
		Assert.All(submarines, s => Assert.False(s.IsAlive()));
		Assert.Contains("sound: explosion-nuclear", Output);

		GameObject missile = Spawn("missile_nuclear", 3, -2);
		Spawn("charge", 3, -2);
		Run("wait 0.04");
		Assert.True(missile.destroyed);
		Assert.Equal(1, Simulator.NUCLEAR_DESTROYED);
	}

	[Fact]
	public void LaunchersFireOnlyWhilePlayingAndTheirSubmarineIsAfloat()
	{
		Level(1, false);
		Run("wait 1.1");
		Spawn("submarine_2", 0, 1);
		Run("wait 0.02");
		Launcher launcher = Find<Launcher>().Single();
		int Fired()
		{
			int before = Find<Projectil>().Length;
			// Twenty calls fire at least one projectile while playing, but none while paused or
			// once the parent submarine is sunk.
			for (int i = 0; i < 20; i++) launcher.Launch();
			return Find<Projectil>().Length - before;
		}
		Assert.True(Fired() > 0);
		Simulator.state = Simulator.STATE_PAUSED;
		Assert.Equal(0, Fired());
		Simulator.state = Simulator.STATE_PLAYING;
		Sink(launcher.transform.parent.GetComponent<Submarine>());
		Assert.Equal(0, Fired());
	}
}
