// The host's part of the engine: builds the game's two scenes in code, as the editor would,
// with the tags and names that the scripts test. Placeholder textures and named clips stand in
// for the art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Engine.LoadScene calls Build through sceneBuilder after clearing every object, so each load
/// makes fresh objects. The prefabs and buttons dictionaries are static and are filled only by the
/// scene that makes them, so entries from the other scene stay in them after a switch.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// MENU and LEVELS match GameManager.LOAD_MENU (0) and LOAD_LEVELS (1), which
	/// Application.LoadLevel passes on as requestedScene and LoadScene passes to Build.
	/// </summary>
	public const int MENU = 0;
	public const int LEVELS = 1;

	// The levels scene's prefabs by name, for the spawn command.
	public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	// The menu canvas's buttons: their text, and what a press does.
	public static Dictionary<string, (Text text, Action click)> buttons = new Dictionary<string, (Text, Action)>();

	public static void Build(int index)
	{
		// The three managers are built for both scenes, because LoadScene removes every object
		// from the scene before building.
		New("music").AddComponent<MusicManager>().auxAudioClips = Clips("music-main-menu", "music-level-completed");
		New("effects").AddComponent<EffectManager>().auxAudioClips = Clips("explosion-ship-damage", "explosion-ship-death",
			"explosion-nuclear", "explosion-underwater", "explosion-water-surface", "gen-mine", "gen-counters",
			"gen-nuclear-missile", "gen-charge", "power-up", "achievement");
		New("fonts").AddComponent<FontsManager>().auxFonts = new[] { new Font("small"), new Font("medium"), new Font("big") };
		// Any index other than MENU builds the levels scene.
		if (index == MENU) Menu();
		else Levels();
	}

	private static void Menu()
	{
		var menu = New("menu").AddComponent<MainMenu>();
		menu.fade = New("fade").AddComponent<GUITextureControl>();
		menu.fade.texture = Placeholder("black", 8, 8);
		menu.loading = Text("loading", 20, 420);
		menu.levelInfo = Text("levelInfo", 0, 0);
		var location = menu.levelInfo.gameObject.AddComponent<InitAndFinalLocation>();
		location.initLocation = new Vector2(40, -10);
		location.finalLocation = new Vector2(40, 40);
		menu.style = new GUIStyle();
		menu.skin = new GUISkin();
		// The continue text is a child of continueGroupOn, which is a child of the canvas, so
		// deactivating either parent also hides the text from activeInHierarchy, which Host's
		// press command checks.
		menu.canvasMenu = New("canvas");
		menu.startText = New("start", menu.canvasMenu).AddComponent<Text>();
		menu.continueGroupOn = New("continueGroupOn", menu.canvasMenu);
		menu.continueText = New("continue", menu.continueGroupOn).AddComponent<Text>();
		menu.scoresText = New("scores", menu.canvasMenu).AddComponent<Text>();
		menu.fullGameBanner = New("fullGameBanner").AddComponent<ButtonCustomized>();
		// Each handler is a method group bound to this menu instance, so a press calls the handler
		// of the menu built in this load.
		buttons["start"] = (menu.startText, menu.ClickOnStart);
		buttons["continue"] = (menu.continueText, menu.ClickOnContinue);
		buttons["scores"] = (menu.scoresText, menu.ClickOnScores);
	}

	private static void Levels()
	{
		// Surface and seabed get only colliders, not renderers, so Screen never lists them, but
		// they still take part in trigger overlaps at y 4 and y -5.
		Body(New("surface", null, "surface", 0, 4), 40, 0.1f, false);
		Body(New("seabed", null, "seabed", 0, -5), 40, 0.5f, false);

		var simulator = New("simulator").AddComponent<Simulator>();
		simulator.fade = New("fade").AddComponent<GUITextureControl>();
		simulator.fade.texture = Placeholder("black", 8, 8);
		simulator.loading = Text("loading", 20, 420);
		simulator.levelInfo = Text("levelInfo", 320, 192);

		GameObject explosion = Effect("explosion", 1, 1), splash = Effect("splash", 1, 0.5f), smoke = Effect("smoke", 0.6f, 3);
		// The explosion already has a 6 by 6 renderer from Effect; Body with drawn false adds only
		// a matching collider, so it can meet other colliders. Its tag is then changed from the
		// name that Effect gave it.
		GameObject nuclearExplosion = Body(Effect("nuclear_explosion", 6, 2), 6, 6, false);
		nuclearExplosion.tag = "exp_mine_nuclear";
		nuclearExplosion.AddComponent<MineNuclearExplosion>();
		nuclearExplosion.AddComponent<ShockWave>();

		// Only the two missiles, which travel up, are marked as enemy weapons; charge, counter and
		// the nuclear mine travel down. Only the nuclear missile and the nuclear mine get a big
		// effect, and the others get null.
		GameObject missile = Weapon("missile", GameManager.DIRECTION_UP, 2, explosion, splash, null);
		missile.GetComponent<ImpactManagerForComplex>().isEnemyWeapon = true;
		GameObject nuclearMissile = Weapon("missile_nuclear", GameManager.DIRECTION_UP, 1.5f, explosion, splash, nuclearExplosion);
		nuclearMissile.GetComponent<ImpactManagerForComplex>().isEnemyWeapon = true;
		nuclearMissile.GetComponent<ImpactManagerForComplex>().isNuclearMissile = true;
		Weapon("charge", GameManager.DIRECTION_DOWN, 2, explosion, splash, null);
		Weapon("counter", GameManager.DIRECTION_DOWN, 3, explosion, splash, null);
		Weapon("mine_nuclear", GameManager.DIRECTION_DOWN, 1.5f, explosion, splash, nuclearExplosion);

		GameObject pow = Body(New("pow", null, "pow"), 0.8f, 0.8f, true);
		var powManager = pow.AddComponent<PowManager>();
		powManager.powSpeed = Placeholder("pow-speed", 32, 32);
		powManager.powCounter = Placeholder("pow-counter", 32, 32);
		powManager.powLife = Placeholder("pow-life", 32, 32);
		powManager.powCharge = Placeholder("pow-charge", 32, 32);
		powManager.powNuclear = Placeholder("pow-nuclear", 32, 32);
		pow.AddComponent<VerticalSlide>().currentSpeed = 0.004f;
		Prefab(pow);

		// The submarines take the TextMesh of this prefab as their scoreUp reference.
		GameObject score = New("scoreUp", null, "scoreUp");
		score.AddComponent<Renderer>();
		score.AddComponent<TextMesh>();
		score.AddComponent<ScoreUp>();
		Prefab(score);

		// Each submarine is a drawn box 1 unit high, tagged "submarine", with a launcher child 0.5
		// above its centre. Prefab is called on the body, and Engine.Prefab also takes the
		// launcher child out of the scene.
		Submarine Sub(string name, float width, float speed, int endured, GameObject weapon, float rate)
		{
			GameObject body = Body(New(name, null, "submarine"), width, 1, true);
			var submarine = body.AddComponent<Submarine>();
			submarine.currentSpeed = speed;
			submarine.sinkSpeed = 0.8f;
			submarine.endured = endured;
			submarine.effectSmoke = smoke;
			submarine.effectExplosion = explosion;
			submarine.powObject = pow;
			submarine.scoreUp = score.GetComponent<TextMesh>();
			var launcher = New("launcher", body, "Untagged", 0, 0.5f).AddComponent<Launcher>();
			launcher.@object = weapon;
			launcher.rate = rate;
			launcher.init = 2;
			Prefab(body);
			return submarine;
		}
		simulator.submarine_0 = Sub("submarine_0", 3, 1.5f, 1, missile, 3).gameObject;
		simulator.submarine_1 = Sub("submarine_1", 3, 2, 2, missile, 2.5f).gameObject;
		simulator.submarine_2 = Sub("submarine_2", 4, 1, 3, nuclearMissile, 4).gameObject;
		Submarine bonus = Sub("submarine_bonus", 2, 3, 1, missile, 5);
		bonus.isBonus = true;
		simulator.submarine_bonus = bonus.gameObject;
		var bosses = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Boss n has endured 4 + n, so boss_1 gets 5 and boss_10 gets 14; boss_1, boss_3 and
			// the other odd-numbered bosses fire missiles, and the even-numbered ones fire nuclear
			// missiles.
			Submarine boss = Sub("boss_" + (i + 1), 5, 1, 5 + i, i % 2 == 0 ? missile : nuclearMissile, 2);
			boss.isBoss = true;
			bosses[i] = boss.gameObject;
		}
		(simulator.boss_1, simulator.boss_2, simulator.boss_3, simulator.boss_4, simulator.boss_5) = (bosses[0], bosses[1], bosses[2], bosses[3], bosses[4]);
		(simulator.boss_6, simulator.boss_7, simulator.boss_8, simulator.boss_9, simulator.boss_10) = (bosses[5], bosses[6], bosses[7], bosses[8], bosses[9]);

		// The ship, the simulator, the interface and the two boundaries are never passed to
		// Prefab, so they stay in the running scene, unlike the templates above.
		GameObject shipObject = Body(New("ship", null, "ship", 0, 4.2f), 3, 1.2f, true);
		shipObject.transform.rotation = Quaternion.Euler(0, 180, 0);
		var ship = shipObject.AddComponent<Ship>();
		ship.effectDamage = explosion;
		ship.effectDeath = explosion;
		ship.effectSmoke = smoke;
		ship.simulator = simulator;
		ship.mineButton = New("mineButton").AddComponent<GUIButtonControl>();
		ship.animator = shipObject.AddComponent<Animator>();

		var graphics = New("interface").AddComponent<GraphicsInterface>();
		graphics.GUIHeartTexture = Placeholder("heart", 32, 32);
		graphics.GUICounterTexture = Placeholder("counter", 32, 32);
		graphics.GUINuclearTexture = Placeholder("nuclear", 32, 32);
		graphics.blackAlpha = Placeholder("blackAlpha", 8, 8);
		graphics.firebarBottom = Placeholder("firebarBottom", 64, 8);
		graphics.firebarScale = Placeholder("firebarScale", 64, 8);
		graphics.interfaceBossInfo = new GUISkin();
		graphics.interfaceWindowPopup = new GUISkin();
		graphics.style = new GUIStyle();
		graphics.simulator = simulator;
		graphics.ship = ship;
		graphics.buttonBack = New("buttonBack").AddComponent<ButtonCustomized>();
	}

	/// <summary>
	/// The position is local to the parent when there is one, and in the world otherwise.
	/// </summary>
	private static GameObject New(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
	{
		var o = new GameObject(name) { tag = tag };
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	// A box that is drawn, and that meets others when it is a trigger too.
	private static GameObject Body(GameObject o, float width, float height, bool drawn)
	{
		// Screen lists an object only when it has a Renderer, so the drawn flag also decides
		// whether the body appears in its output.
		if (drawn) o.AddComponent<Renderer>().size = new Vector3(width, height, 1);
		o.AddComponent<Collider>().size = new Vector3(width, height, 1);
		return o;
	}

	private static GameObject Prefab(GameObject o)
	{
		// Entries are keyed by name, so a later prefab with the same name replaces the earlier
		// one.
		prefabs[o.name] = o;
		return Engine.Prefab(o);
	}

	private static GameObject Effect(string name, float size, float timeLife)
	{
		// An effect's tag is its own name.
		GameObject o = New(name, null, name);
		o.AddComponent<Renderer>().size = new Vector3(size, size, 1);
		o.AddComponent<ScheduleDestroyObject>().timeLife = timeLife;
		return Prefab(o);
	}

	private static GameObject Weapon(string name, int direction, float speed, GameObject explosion, GameObject splash, GameObject big)
	{
		GameObject o = Body(New(name, null, name), 0.3f, 0.5f, true);
		var projectil = o.AddComponent<Projectil>();
		projectil.currentDirection = direction;
		projectil.currentSpeed = speed;
		var impact = o.AddComponent<ImpactManagerForComplex>();
		impact.effectExplosion = explosion;
		impact.effectExplosionWater = splash;
		impact.effectExplosionBig = big;
		return Prefab(o);
	}

	private static GUITextControl Text(string name, float x, float y)
	{
		return New(name, null, "Untagged", x, y).AddComponent<GUITextControl>();
	}

	private static Texture2D Placeholder(string name, int width, int height)
	{
		// The texture has no pixel data; only its name matters, because Screen prints it.
		return new Texture2D(width, height) { name = name };
	}

	private static AudioClip[] Clips(params string[] names)
	{
		return Array.ConvertAll(names, name => new AudioClip(name));
	}
}
