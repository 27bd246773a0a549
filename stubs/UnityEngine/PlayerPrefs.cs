// Stand-in for Unity's PlayerPrefs: saved preferences kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Ints and strings share one dictionary: a string stored under a key makes GetInt on it return
	/// the default.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return (PlayerPrefs.values.TryGetValue(key, out v) && v is int) ? (int)v : defaultValue;
		}

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return (PlayerPrefs.values.TryGetValue(key, out v) && v is string) ? (string)v : defaultValue;
		}

		public static string GetString(string key)
		{
			return PlayerPrefs.GetString(key, string.Empty);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			PlayerPrefs.values.Remove(key);
		}

		public static void DeleteAll()
		{
			PlayerPrefs.values.Clear();
		}
	}
}
