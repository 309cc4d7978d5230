/*
 * Plain stand-in for the engine's screen, quality, input and saved-preference settings. Input is
 * what the host says is held or pressed; PlayerPrefs are kept in a text file.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class QualitySettings
	{
		public static int maxQueuedFrames, vSyncCount, antiAliasing, shadowCascades;
		public static float shadowDistance;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// Pressed for the coming frame only.
		internal static KeyCode? key;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0;
		}
	}

	// Each value is written to the file as soon as it is set, one key=value a line.
	public static class PlayerPrefs
	{
		private static string path;
		private static Dictionary<string, string> values;

		internal static void Open(string file)
		{
			path = file;
			values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static float GetFloat(string key) { return float.Parse(values[key], CultureInfo.InvariantCulture); }
		public static int GetInt(string key) { return int.Parse(values[key], CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

		private static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
