// Stand-in for the Unity engine's runtime services (not Unity): Application, PlayerPrefs, Input, Time,
// Random, Mathf, Debug and Screen, with only what the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum KeyCode { Escape }

	public static class Application
	{
		static NetworkReachability? reachability;
		public static string loadedLevelName;
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "Data");

		// The machine's network state, unless the example has set it.
		public static NetworkReachability internetReachability
		{
			get { return reachability ?? (NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable); }
			set { reachability = value; }
		}

		// The scene is built at the end of the frame, as the engine does.
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name)) Engine.pending = name;
			else Debug.LogError("Level '" + name + "' can't be loaded: it is not in the build");
		}

		public static void Quit() { Engine.Quit(); }
	}

	// Kept as "key<TAB>value" lines in a text file (PLAYERPREFS, else playerprefs.txt), written on Save and at quit.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> All()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						if (line.Contains("\t")) prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
			return prefs;
		}

		public static string GetString(string key, string defaultValue = "") { string v; return All().TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// A stored value that is not an integer, such as one saved by SetFloat, throws
		/// FormatException here, where Unity returns the default.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return int.Parse(GetString(key, defaultValue + "")); }
		public static float GetFloat(string key, float defaultValue = 0) { return float.Parse(GetString(key, defaultValue.ToString("R", CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { All()[key] = value; }
		public static void SetInt(string key, int value) { SetString(key, value + ""); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void DeleteAll() { prefs = new Dictionary<string, string>(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in All()) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}

	public static class Input
	{
		public static KeyCode? keyUp;
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static int Min(int a, int b) { return Math.Min(a, b); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}
}
