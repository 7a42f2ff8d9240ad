// Stand-in for Easy Save 2 (ES2): tagged values kept in files under Application.persistentDataPath ("file?tag=name").
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

public static class ES2
{
	/// <summary>Stores the array under the identifier's tag in the identifier's file, keeping the file's other tags.
	/// A byte array is kept as its raw bytes; any other element type as JSON.</summary>
	public static void Save<T> (T[] param, string identifier)
	{
		string path, tag;
		Parse (identifier, out path, out tag);
		var entries = ReadFile (path);
		entries [tag] = param is byte[] bytes ? (byte[])bytes.Clone () : System.Text.Encoding.UTF8.GetBytes (JsonConvert.SerializeObject (param));
		WriteFile (path, entries);
	}

	/// <summary>Whether the identifier's file exists and holds the identifier's tag.</summary>
	public static bool Exists (string identifier)
	{
		string path, tag;
		Parse (identifier, out path, out tag);
		return File.Exists (path) && ReadFile (path).ContainsKey (tag);
	}

	/// <summary>The array saved under the identifier; throws when nothing was saved there.</summary>
	public static T[] LoadArray<T> (string identifier)
	{
		string path, tag;
		Parse (identifier, out path, out tag);
		byte[] data;
		if (!ReadFile (path).TryGetValue (tag, out data))
			throw new FileNotFoundException ("ES2: nothing saved under " + identifier, path);
		if (typeof (T) == typeof (byte))
			return (T[])(object)data;
		return JsonConvert.DeserializeObject<T[]> (System.Text.Encoding.UTF8.GetString (data));
	}

	// "data.alley?tag=PL" -> <persistentDataPath>/data.alley, tag "PL"; a path without a tag uses the empty tag.
	static void Parse (string identifier, out string path, out string tag)
	{
		string file = identifier;
		tag = "";
		int q = identifier.IndexOf ('?');
		if (q >= 0) {
			file = identifier.Substring (0, q);
			foreach (string pair in identifier.Substring (q + 1).Split ('&')) {
				int eq = pair.IndexOf ('=');
				if (eq > 0 && pair.Substring (0, eq) == "tag")
					tag = pair.Substring (eq + 1);
			}
		}
		path = Path.IsPathRooted (file) ? file : Path.Combine (UnityEngine.Application.persistentDataPath, file);
	}

	// File layout: entry count, then per entry its tag, byte length and bytes.
	static Dictionary<string, byte[]> ReadFile (string path)
	{
		var entries = new Dictionary<string, byte[]> ();
		if (!File.Exists (path))
			return entries;
		using (var reader = new BinaryReader (File.OpenRead (path))) {
			int count = reader.ReadInt32 ();
			for (int i = 0; i < count; i++) {
				string tag = reader.ReadString ();
				entries [tag] = reader.ReadBytes (reader.ReadInt32 ());
			}
		}
		return entries;
	}

	static void WriteFile (string path, Dictionary<string, byte[]> entries)
	{
		string dir = Path.GetDirectoryName (path);
		if (!string.IsNullOrEmpty (dir))
			Directory.CreateDirectory (dir);
		string temp = path + ".tmp";
		using (var writer = new BinaryWriter (File.Create (temp))) {
			writer.Write (entries.Count);
			foreach (var entry in entries) {
				writer.Write (entry.Key);
				writer.Write (entry.Value.Length);
				writer.Write (entry.Value);
			}
		}
		File.Move (temp, path, true);
	}
}
