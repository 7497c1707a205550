using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays through the example's own scenes and commands, with its own PlayerPrefs file,
// after resetting what the engine keeps between scenes.
public abstract class Play : IDisposable
{
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;
	/// <summary>
	/// Each test gets its own prefs file, deleted on Dispose.
	/// </summary>
	private readonly string prefs = Path.GetTempFileName();

	/// <summary>
	/// Tests share the engine's statics and run one at a time, so each one is reset here.
	/// </summary>
	protected Play()
	{
		PlayerPrefs.path = prefs;
		Console.SetOut(output);
		// A fixed seed makes spawns repeat from run to run.
		UnityEngine.Random.InitState(7);
		Time.timeScale = 1;
		Time.time = 0;
		Input.keys.Clear();
		Input.acceleration = Vector3.zero;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.sceneBuilder = Scenes.Build;
		Engine.quit = false;
		Engine.draws.Clear();
		TextLibrary.isInitialized = false;
		CustomPlayGameServices.bestScore = 0;
		GameManager.NewGame();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected string Output { get { return output.ToString(); } }

	protected void Menu() { Host.Start(); }

	// Loads the levels scene at a level; without waves, only spawned submarines come.
	protected Simulator Level(int level, bool waves = true)
	{
		GameManager.currentLevel = level;
		Engine.LoadScene(Scenes.LEVELS);
		// Counting the level as fully generated stops its waves.
		if (!waves) Simulator.SUBMARINES_GENERATED = Simulator.SUBMARINES_LEVEL_LIMIT;
		return Find<Simulator>().Single();
	}

	// Runs commands, one a line, as typed at the example.
	protected void Run(string commands)
	{
		foreach (string command in commands.Split('\n')) Host.Run(command.Trim());
	}

	protected bool Shows(string text) { return Host.Screen().Any(line => line.Contains(text)); }

	protected static T[] Find<T>() { return UnityEngine.Object.FindSceneObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

	// Drops charges on the submarine until it sinks.
	protected static void Sink(Submarine submarine)
	{
		while (submarine.IsAlive())
		{
			Vector3 at = submarine.transform.position;
			Spawn("charge", at.x, at.y);
			Host.Run("wait 0.04");
		}
	}

	protected static GameObject Spawn(string prefab, float x, float y)
	{
		// Invariant keeps a decimal point under any culture, which MenuTests changes.
		Host.Run(FormattableString.Invariant($"spawn {prefab} {x} {y}"));
		// Instantiated copies carry "(Clone)"; Last picks the newest.
		return Engine.objects.Last(o => o.name == prefab + "(Clone)");
	}
}
