using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, with empty PlayerPrefs, and drives it with the example's
// commands.
public abstract class Session : IDisposable
{
	protected readonly string prefs = Path.GetTempFileName();
	// What the game prints.
	protected readonly StringWriter console = new StringWriter();
	private readonly TextWriter stdout = Console.Out;

	protected Session()
	{
		File.Delete(prefs);
		Console.SetOut(console);
		Restart();
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
	}

	// As a new run of the program: the saved settings are read again and the splash is built.
	protected void Restart()
	{
		PlayerPrefs.Open(prefs);
		Host.quit = false;
		Time.time = 0;
		Input.axes.Clear();
		Input.touches.Clear();
		UnityEngine.Random.source = new System.Random(7);
		Levels.Register(false);
		Host.Load(0);
	}

	protected static string Do(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string c in commands)
			Program.Run(c, output);
		return output.ToString();
	}

	protected static string Screen()
	{
		return Do("show");
	}

	protected static GameObject Find(string name)
	{
		return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	protected static GameObject Player()
	{
		return GameObject.FindWithTag("Player");
	}

	// Level 2 with no spawner running but those kept, once the plane has flown in.
	protected static void Game(string keep = null)
	{
		Host.Load(2);
		foreach (string spawner in new[] { "BarnSpawner", "BirdSpawner", "BombSpawner", "DropItemSpawner" })
			Find(spawner).SetActive(spawner == keep);
		Do("wait 1.5");
	}

	protected static float Score()
	{
		return PlayerScore.current.Score();
	}

	protected static GameObject[] Active(string name)
	{
		return Host.objects.Where(o => o.name == name && o.activeInHierarchy).ToArray();
	}

	// Takes an object from the pool and puts it by the plane, as the spawners do.
	protected static GameObject Place(string key, float dx = 0, float dy = 0)
	{
		GameObject o = PoolerCollection.current.GetObject(key);
		o.transform.position = Player().transform.position + new Vector3(dx, dy, 0);
		o.SetActive(true);
		return o;
	}
}
