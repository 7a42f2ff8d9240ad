using System;
using FlatBuffers;

namespace Vellador.SaveGame
{
	/// <summary>
	/// Something SaveManager writes to and reads from one FlatBuffers file, with T as the file's
	/// root table.
	/// </summary>
	[Serializable]
	public abstract class SaveGameElement<T> where T : Table
	{
		/// <summary>
		/// Builds the whole root table into fbb and returns its offset for Finish.
		/// </summary>
		public abstract Offset<T> ToFlatBuffersOffset (FlatBufferBuilder fbb);

		/// <summary>
		/// Reads the root table of a finished buffer.
		/// </summary>
		public abstract T ToFlatBuffersData (ByteBuffer bb);

		/// <summary>
		/// Copies the saved values into this element.
		/// </summary>
		public abstract void LoadFromFlatBuffersData (T data);
	}
}
