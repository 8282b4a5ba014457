// Stand-in for the Unity engine's saved settings: kept in a plain file (the path in the environment
// variable PLAYERPREFS, else playerprefs.txt in the working folder), so they last from one start to
// the next. A key read as the other type gives the default, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> saved()
		{
			if (values == null)
			{
				values = new Dictionary<string, object>();
				foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
				{
					string[] parts = line.Split('\t');
					values[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
				}
			}
			return values;
		}

		static void save()
		{
			File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return saved().TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return saved().TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			saved()[key] = value;
			save();
		}

		public static void SetString(string key, string value)
		{
			saved()[key] = value;
			save();
		}

		public static bool HasKey(string key)
		{
			return saved().ContainsKey(key);
		}

		public static void DeleteAll()
		{
			saved().Clear();
			save();
		}
	}
}
