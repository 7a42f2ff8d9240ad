// The engine's part of the game: builds the scenes, then runs frames driven by lines typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main (string[] args)
		{
			using (StartServer ()) {
				Scenes.Build ();
				string line;
				while ((line = Console.ReadLine ()) != null) {
					if (!Run (line.Trim ())) {
						return 0;
					}
				}
				EngineLoop.Quit ();
				return 0;
			}
		}

		/// <summary>The game's server stand-in at GAME_SERVER_URL, its file under the data folder; none if the port is taken.</summary>
		static GameServer.LocalServer StartServer ()
		{
			try {
				return GameServer.LocalServer.FromEnvironment (Application.persistentDataPath);
			} catch (System.Net.HttpListenerException e) {
				Console.WriteLine ("game server stand-in not started: " + e.Message);
				return null;
			}
		}

		/// <summary>Runs one typed command; false after quit.</summary>
		public static bool Run (string line)
		{
			string[] parts = line.Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) {
				return true;
			}
			string arg = parts.Length > 1 ? parts [1].Trim () : "";
			switch (parts [0]) {
			case "frames":
				int n = int.Parse (arg, CultureInfo.InvariantCulture);
				for (int i = 0; i < n; i++) {
					EngineLoop.RunFrame ();
				}
				break;
			case "wait":
				EngineLoop.Wait (float.Parse (arg, CultureInfo.InvariantCulture));
				break;
			case "click":
				GameObject target = EngineLoop.FindByPath (arg);
				tk2dUIItem item = target == null ? null : target.GetComponent<tk2dUIItem> ();
				if (item == null) {
					Console.WriteLine ("no button at " + arg);
				} else {
					item.SimulateClick ();
					EngineLoop.RunFrame ();
				}
				break;
			case "skipad":
				VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.Service.AdMediation> ().provider.skipVideos = true;
				break;
			case "type":
				// A keyboard's input into the text field at the path: type PATH TEXT.
				string[] typed = arg.Split (new[] { ' ' }, 2);
				GameObject field = EngineLoop.FindByPath (typed [0]);
				tk2dUITextInput input = field == null ? null : field.GetComponent<tk2dUITextInput> ();
				if (input == null) {
					Console.WriteLine ("no text field at " + typed [0]);
				} else {
					input.Text = typed.Length > 1 ? typed [1] : "";
					EngineLoop.RunFrame ();
				}
				break;
			case "pause":
				EngineLoop.Pause ();
				break;
			case "resume":
				EngineLoop.Resume ();
				break;
			case "quit":
				EngineLoop.Quit ();
				return false;
			default:
				Console.WriteLine ("unknown command: " + parts [0]);
				break;
			}
			return true;
		}
	}
}
