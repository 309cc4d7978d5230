/*
 * The host's part, in place of the engine's player: it builds levels 0 to 2 in code, starts at the
 * splash, runs frames and carries out the commands typed on standard input, printing what the
 * screen shows. Started with the word mobile, the plane is steered by touch as on a phone.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.Open("PlayerPrefs.txt");
		Levels.Register(args.Contains("mobile"));
		Host.Load(0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line, Console.Out, true);
	}

	// Carries out one command. A paced run gives each frame its 1/30 s of real time.
	public static void Run(string line, TextWriter output, bool paced = false)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		switch (w[0])
		{
			case "wait":
				Frames((int)Math.Round(Number(w[1]) * Application.targetFrameRate), paced);
				break;
			case "click":
			case "toggle":
			case "slide":
				// The control answers in the first frame, and the second draws what follows.
				GUI.pending = new KeyValuePair<int, float>(int.Parse(w[1]), w.Length > 2 ? Number(w[2]) : 0);
				Frames(2, paced);
				break;
			case "key":
				Input.key = Enum.Parse<KeyCode>(w[1]);
				Frames(1, paced);
				break;
			case "axis":
				Input.axes[w[1]] = Number(w[2]);
				break;
			case "touch":
				Input.touches.Clear();
				if (w.Length > 2)
					Input.touches.Add(new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = TouchPhase.Stationary });
				break;
			case "show":
				Show(output);
				break;
			case "quit":
				Host.quit = true;
				break;
			default:
				output.WriteLine("unknown command: " + line);
				break;
		}
	}

	private static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static void Frames(int n, bool paced)
	{
		Stopwatch clock = Stopwatch.StartNew();
		for (int i = 1; i <= n && !Host.quit; i++)
		{
			Host.Frame();
			int due = i * 1000 / Application.targetFrameRate - (int)clock.ElapsedMilliseconds;
			if (paced && due > 0)
				Thread.Sleep(due);
		}
	}

	private static void Show(TextWriter output)
	{
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "level {0}, time {1:0.00}", Application.loadedLevel, Time.time));
		foreach (string control in GUI.record)
			output.WriteLine("  " + control);
		foreach (GameObject o in Host.objects.Where(o => o.transform.parent == null && o.activeInHierarchy))
			Show(o, output, "  ");
		if (Camera.main != null)
			output.WriteLine("  sky " + Camera.main.backgroundColor);
	}

	private static void Show(GameObject o, TextWriter output, string indent)
	{
		Transform t = o.transform;
		string line = string.Format(CultureInfo.InvariantCulture, "{0}{1}{2} at ({3:0.00}, {4:0.00}) z {5:0} scale ({6:0.00}, {7:0.00})",
			indent, o.name, o.tag == "Untagged" ? "" : " [" + o.tag + "]", t.position.x, t.position.y, t.eulerAngles.z, t.localScale.x, t.localScale.y);
		TextMesh text = o.GetComponent<TextMesh>();
		if (text != null)
			line += " text \"" + text.text + "\"";
		Renderer r = o.GetComponent<Renderer>();
		SpriteRenderer sprite = r as SpriteRenderer;
		if (sprite != null)
			line += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name);
		if (r != null)
			line += " colour " + (sprite == null ? r.material.color : sprite.color * r.material.color);
		ParticleSystem particles = o.GetComponent<ParticleSystem>();
		if (particles != null)
			line += particles.enableEmission && !particles.isStopped ? " particles on" : " particles off";
		GUITexture fade = o.GetComponent<GUITexture>();
		if (fade != null && fade.enabled)
			line += " fader " + fade.color;
		AudioSource a = o.GetComponent<AudioSource>();
		if (a != null)
			line += string.Format(CultureInfo.InvariantCulture, " audio {0} {1:0.00} {2}", a.clip == null ? "none" : a.clip.name, a.volume, a.isPlaying ? "playing" : "stopped");
		output.WriteLine(line);
		foreach (Transform child in t.children.Where(c => c.gameObject.activeSelf))
			Show(child.gameObject, output, indent + "  ");
	}
}
