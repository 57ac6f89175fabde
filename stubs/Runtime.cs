// Stand-in for the Unity engine's runtime services (not the engine itself): Time at a fixed 50
// frames a second, Input that the host sets, Application, PlayerPrefs kept in a file, and
// Resources that returns the prefabs the host registered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		internal static int frameCount;
		public static float deltaTime { get { return 0.02f * timeScale; } }
		public static float realtimeSinceStartup { get { return frameCount * 0.02f; } }
	}

	public enum KeyCode { A, C, L, S, Escape }

	// The host sets the tilt and the keys that are down this frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName = "";
		internal static string pendingLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { pendingLevel = name; }

		public static void OpenURL(string url) { StandIns.Record("Application.OpenURL " + url); }
	}

	// Kept in a file, one "key<TAB>value" line each, so a saved game survives the run.
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, string> values;

		// Host setting (not Unity's): the file that keeps the prefs.
		public static void Open(string file)
		{
			path = file;
			values = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) Open(path);
				return values;
			}
		}

		static string Get(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : null;
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue) { return Get(key) ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab>();

		// Host API (not Unity's): the builder runs on each Instantiate of the prefab.
		public static void Register(string path, Func<GameObject> build) { prefabs[path] = new Prefab { name = path, build = build }; }

		public static Object Load(string path)
		{
			Prefab prefab;
			return prefabs.TryGetValue(path, out prefab) ? prefab : null;
		}

		public static void UnloadUnusedAssets() { }
	}
}
