/*
 * Plain stand-in for the engine's immediate-mode GUI. Nothing is drawn: each control is recorded,
 * in the order drawn, as a line of the screen's text. Buttons, toggles and sliders are numbered from
 * 0 in that order, and the one that a pending click, toggle or slide names answers it. Layout groups
 * only nest.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin { }

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static Matrix4x4 matrix;

		// The last frame's controls, and the action for the coming frame: a control's number and,
		// for a slide, its value.
		internal static List<string> record = new List<string>();
		internal static KeyValuePair<int, float>? pending;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			record.Add("Label " + text);
		}

		internal static bool Act(string control, out float value)
		{
			int n = record.FindAll(l => l.StartsWith("[")).Count;
			record.Add("[" + n + "] " + control);
			value = pending.HasValue ? pending.Value.Value : 0;
			return pending.HasValue && pending.Value.Key == n;
		}
	}

	public static class GUILayout
	{
		public static Rect Window(int id, Rect clientRect, GUI.WindowFunction func, string text, GUIStyle style)
		{
			GUI.record.Add("Window " + text);
			func(id);
			return clientRect;
		}

		public static bool Button(string text)
		{
			return Button(text, null);
		}

		// A button with no text is shown by its style's name.
		public static bool Button(string text, GUIStyle style)
		{
			float v;
			return GUI.Act("Button " + (text == "" ? style.name : text), out v);
		}

		public static bool Toggle(bool value, string text)
		{
			float v;
			return GUI.Act("Toggle " + (value ? "on " : "off ") + text, out v) ? !value : value;
		}

		public static float HorizontalSlider(float value, float leftValue, float rightValue)
		{
			float v;
			return GUI.Act("Slider " + value, out v) ? Mathf.Clamp(v, leftValue, rightValue) : value;
		}

		public static void Label(string text, GUIStyle style) { GUI.record.Add("Label " + text); }
		public static void Box(string text, GUIStyle style) { GUI.record.Add("Box " + text); }
		public static void BeginVertical() { }
		public static void EndVertical() { }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }
		public static void FlexibleSpace() { }
	}
}
