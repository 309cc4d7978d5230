using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh, with empty PlayerPrefs, and drives it with the example's
// commands.
public abstract class Session
{
	protected readonly string prefs = Path.GetTempFileName();

	protected Session()
	{
		File.Delete(prefs);
		Restart();
	}

	// As a new run of the program: the saved settings are read again and the splash is built.
	protected void Restart()
	{
		PlayerPrefs.Open(prefs);
		Host.quit = false;
		Time.time = 0;
		Input.axes.Clear();
		Input.touches.Clear();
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
		return Host.objects.First(o => o.name == name && o.activeInHierarchy);
	}
}
