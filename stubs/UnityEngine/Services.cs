// Stand-in for the Unity engine: time, input, saved settings, the log, the application, the screen and the device.
// The host sets the input, the screen and the device; PlayerPrefs lives in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None = 0, P = 112 }

	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly bool[] held = new bool[3], pressed = new bool[3], released = new bool[3];
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static bool GetMouseButton(int button) { return held[button]; }

		public static bool GetMouseButtonDown(int button) { return pressed[button]; }

		public static bool GetMouseButtonUp(int button) { return released[button]; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		// The host's side: a press or release counts in the next frame.
		public static void SetMouseButton(int button, bool down)
		{
			if (down && !held[button]) pressed[button] = true;
			if (!down && held[button]) released[button] = true;
			held[button] = down;
		}

		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		internal static void Clear()
		{
			Array.Clear(pressed);
			Array.Clear(released);
			keysDown.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		// Nothing is drawn here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static int loadedLevel { get { return Engine.loadedLevel; } }

		// Ends every object not kept by DontDestroyOnLoad and builds the level with the host's builder.
		public static void LoadLevel(int index) { Engine.Load(index); }

		public static void LoadLevel(string name) { Engine.Load(Engine.LevelIndex(name)); }

		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }

		public static void Quit() { Debug.Log("Application quit"); }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class SystemInfo
	{
		public static string deviceModel = "PC";
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
