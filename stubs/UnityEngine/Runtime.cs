// Stand-in for the Unity engine's runtime services: Time, Input (held as the start sets it),
// PlayerPrefs (kept in a plain file), Application, Screen and Debug. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeSinceLevelLoad;
		public static float timeScale = 1, maximumDeltaTime = 1 / 3f;
		internal static void Reset() { time = deltaTime = timeSinceLevelLoad = 0; timeScale = 1; maximumDeltaTime = 1 / 3f; }
	}

	public enum KeyCode { R, Z }

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		public static Vector3 acceleration;
		public static bool multiTouchEnabled;

		/// <summary>The start holds or lets go of a key by its name ("up", "space", "z").</summary>
		public static void SetKey(string key, bool isHeld)
		{
			if (isHeld && held.Add(key)) down.Add(key);
			if (!isHeld && held.Remove(key)) up.Add(key);
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); acceleration = Vector3.zero; }

		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());
		public static bool GetKeyUp(KeyCode key) => up.Contains(key.ToString().ToLowerInvariant());

		// The horizontal axis follows the arrow keys: -1 with left held, 1 with right held.
		public static float GetAxis(string axisName) =>
			axisName == "Horizontal" ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0) : 0;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string File => Path.Combine(Engine.dataFolder, "prefs.txt");

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}

		internal static void Reload() => values = null;

		/// <summary>
		/// Each Set here rewrites the whole file at once, while Unity writes PlayerPrefs to disk on
		/// Save or when the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			Values()[key] = value;
			Directory.CreateDirectory(Engine.dataFolder);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			System.IO.File.WriteAllLines(File, lines);
		}

		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);

		public static int GetInt(string key) =>
			Values().TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
		public static float GetFloat(string key) =>
			Values().TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0;
		public static string GetString(string key) => Values().TryGetValue(key, out string s) ? s : "";
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android, IPhonePlayer }

	public class AsyncOperation
	{
		internal int level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		/// <summary>
		/// Unity's Application.platform is read-only and reports the platform that is actually
		/// running, while here it is a field that defaults to WindowsEditor and can be set.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }

		// The level loads over a few frames; its objects are built at the end of the last one.
		public static AsyncOperation LoadLevelAsync(int index)
		{
			AsyncOperation load = new AsyncOperation { level = index };
			Engine.loads.Add(load);
			return load;
		}

		public static void LoadLevel(int index) => Engine.loads.Add(new AsyncOperation { level = index, progress = 0.9f });

		/// <summary>
		/// Nothing is opened here and the address is only printed, while Unity opens it in the
		/// browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class TouchScreenKeyboard
	{
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}
}
