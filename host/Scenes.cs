// The engine's scenes for the host: the objects that the engine's scene files would hold, built blank.
using UnityEngine;

namespace Host
{
	public static class Scenes
	{
		/// <summary>Builds the loading scene, runs a frame, then builds the game scene.</summary>
		public static void Build ()
		{
			EngineLoop.RunFrame ();
		}
	}
}
