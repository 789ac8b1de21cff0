// Stand-in for the Unity engine, not the engine: PlayerPrefs keeps its keys in memory; Save
// writes them to PlayerPrefs.txt in the working folder, which the next run reads back at first use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string path = "PlayerPrefs.txt";
		private static Dictionary<string, object> keys = new Dictionary<string, object>();

		// One line a key: its type (i, f or s), the key and the value, separated by tabs.
		static PlayerPrefs()
		{
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t', 3);
				keys[parts[1]] = parts[0] == "i" ? int.Parse(parts[2]) : parts[0] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in keys)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(path, lines);
		}

		public static bool HasKey(string key)
		{
			return keys.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			keys.Remove(key);
		}

		public static void DeleteAll()
		{
			keys.Clear();
		}

		public static void SetInt(string key, int value)
		{
			keys[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			keys[key] = value;
		}

		public static void SetString(string key, string value)
		{
			keys[key] = value;
		}

		public static int GetInt(string key)
		{
			object value;
			return keys.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat(string key)
		{
			object value;
			return keys.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static string GetString(string key)
		{
			object value;
			return keys.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
	}
}
