// Stand-in for UnityEngine: PlayerPrefs, a key-value store kept in a JSON file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Store {
			get {
				string file = FilePath;
				if (values == null || loadedFrom != file) {
					loadedFrom = file;
					values = new Dictionary<string, object> ();
					if (File.Exists (file)) {
						var saved = JsonConvert.DeserializeObject<Dictionary<string, object>> (File.ReadAllText (file));
						foreach (var pair in saved) values[pair.Key] = pair.Value is double d ? (float)d : pair.Value is long l ? (int)l : pair.Value;
					}
				}
				return values;
			}
		}

		/// <summary>
		/// Each set or removed key writes the whole store to disk at once, unlike Unity, which
		/// keeps changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set (string key, object value) { Store[key] = value; Save (); }

		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { object v; return Store.TryGetValue (key, out v) && v is int i ? i : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { object v; return Store.TryGetValue (key, out v) && v is string s ? s : defaultValue; }

		public static bool HasKey (string key) { return Store.ContainsKey (key); }

		public static void DeleteKey (string key) { if (Store.Remove (key)) Save (); }

		public static void Save ()
		{
			var store = Store;
			Directory.CreateDirectory (Path.GetDirectoryName (FilePath));
			File.WriteAllText (FilePath, JsonConvert.SerializeObject (store));
		}
	}
}
