// Stand-in for UnityEngine: ScriptableObject, TextAsset and Resources (files under <program>/Resources, blank prefabs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance (Type type)
		{
			var o = (ScriptableObject)Activator.CreateInstance (type, true);
			o.name = "";
			return o;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		internal TextAsset (byte[] bytes) { data = bytes; }

		public string text {
			get {
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString (data, skip, data.Length - skip);
			}
		}

		public override string ToString () { return text; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object> ();

		static string Root { get { return Path.Combine (AppContext.BaseDirectory, "Resources"); } }

		public static Object Load (string path) { return Load (path, typeof (Object)); }

		public static T Load<T> (string path) where T : Object { return Load (path, typeof (T)) as T; }

		public static Object Load (string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			GameObject prefab;
			// A prefab registered through Blank answers first, as itself or as its component of
			// the asked type.
			if (Blank.prefabs.TryGetValue (path, out prefab) && !prefab.destroyed) {
				if (type.IsAssignableFrom (typeof (GameObject))) return prefab;
				if (typeof (Component).IsAssignableFrom (type)) return prefab.GetComponent (type);
			}
			string key = type.FullName + ":" + path;
			Object found;
			if (cache.TryGetValue (key, out found) && !found.destroyed) return found;
			found = null;
			// Unity loads packed assets; here a ScriptableObject comes from path.json under the
			// program's Resources folder, a TextAsset from a file of the same name, and any other
			// type gives null.
			if (typeof (ScriptableObject).IsAssignableFrom (type) && !type.IsAbstract) {
				string file = Path.Combine (Root, path + ".json");
				if (File.Exists (file)) {
					ScriptableObject so = ScriptableObject.CreateInstance (type);
					JsonConvert.PopulateObject (File.ReadAllText (file), so);
					so.name = Path.GetFileName (path);
					found = so;
				}
			} else if (type.IsAssignableFrom (typeof (TextAsset))) {
				string dir = Path.GetDirectoryName (Path.Combine (Root, path));
				string name = Path.GetFileName (path);
				if (Directory.Exists (dir))
					foreach (string file in Directory.GetFiles (dir, name + ".*"))
						if (Path.GetFileNameWithoutExtension (file) == name) {
							found = new TextAsset (File.ReadAllBytes (file)) { name = name };
							break;
						}
			}
			if (found != null) cache[key] = found;
			return found;
		}

		public static void UnloadAsset (Object assetToUnload)
		{
			foreach (var pair in new List<KeyValuePair<string, Object>> (cache))
				if (ReferenceEquals (pair.Value, assetToUnload)) cache.Remove (pair.Key);
		}

		internal static void ClearCache () { cache.Clear (); }
	}
}
