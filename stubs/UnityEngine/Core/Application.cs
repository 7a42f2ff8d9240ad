// Stand-in for UnityEngine: Application, Screen, SystemInfo, Input and Debug as the scripts use them.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>
		/// Unity gives a fixed folder for each platform; here it is the GAME_DATA_DIR folder, or
		/// GameData beside the program, and it is created if missing.
		/// </summary>
		public static string persistentDataPath {
			get {
				string dir = Environment.GetEnvironmentVariable ("GAME_DATA_DIR");
				if (string.IsNullOrEmpty (dir)) dir = Path.Combine (AppContext.BaseDirectory, "GameData");
				Directory.CreateDirectory (dir);
				return dir;
			}
		}

		/// <summary>
		/// This only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		// The program's assembly version.
		public static string version { get { return typeof (Application).Assembly.GetName ().Version.ToString (); } }
	}

	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "headless-" + Environment.MachineName; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString (); } }
	}

	public enum KeyCode { None = 0, Escape = 27, A = 97 }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }

		internal static void EndFrame () { down.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine (message); }
		public static void LogException (Exception exception) { Console.WriteLine (exception); }
	}
}
