/*
 * Gives a test a fresh folder under the temp path, named with a new GUID, points GAME_DATA_DIR at
 * it, and deletes the folder with its contents on Dispose.
 */
using System;
using System.IO;

namespace Game.Tests
{
	/// <summary>Gives a test its own GAME_DATA_DIR, removed afterwards.</summary>
	public sealed class GameDataDir : IDisposable
	{
		public readonly string Path;

		public GameDataDir ()
		{
			Path = System.IO.Path.Combine (System.IO.Path.GetTempPath (), "game-test-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (Path);
			Environment.SetEnvironmentVariable ("GAME_DATA_DIR", Path);
		}

		public void Dispose ()
		{
			Directory.Delete (Path, true);
		}
	}
}
