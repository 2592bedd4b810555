// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in one file whose path the
// environment variable PLAYERPREFS_FILE names (playerprefs.json in the working folder if unset),
// written on Save and when the process exits.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> _values;

		// As the engine does when the program quits, what was set is written when the process exits.
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (sender, e) => { if (_values != null) Save(); }; }

		private static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json"; } }

		private static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null)
					_values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) : new Dictionary<string, string>();
				return _values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue; }

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }

		public static void Save() { File.WriteAllText(Path, JsonSerializer.Serialize(Values)); }

		/// <summary>Forgets what was read, so that the file is read again (a new run).</summary>
		public static void Reload() { _values = null; }
	}
}
