using System.IO;
using FlatBuffers;

namespace Vellador.SaveGame
{
	/// <summary>
	/// Writes a SaveGameElement to its file as a finished FlatBuffers buffer, and reads it back.
	/// </summary>
	public static class SaveManager
	{
		/// <summary>
		/// Overwrites the file at path with the element's buffer.
		/// </summary>
		public static void SaveData<E, T> (string path, E element) where E : SaveGameElement<T> where T : Table
		{
			FlatBufferBuilder fbb = new FlatBufferBuilder (1);
			fbb.Finish (element.ToFlatBuffersOffset (fbb).Value);
			File.WriteAllBytes (path, fbb.SizedByteArray ());
		}

		/// <summary>
		/// Builds a new element and loads the file at path into it. A missing file throws, so callers
		/// check IsExistsPath or catch.
		/// </summary>
		public static E LoadData<E, T> (string path) where E : SaveGameElement<T>, new() where T : Table
		{
			ByteBuffer bb = new ByteBuffer (File.ReadAllBytes (path));
			E element = new E ();
			element.LoadFromFlatBuffersData (element.ToFlatBuffersData (bb));
			return element;
		}

		public static bool IsExistsPath (string path)
		{
			return File.Exists (path);
		}
	}
}
