using UnityEngine;

namespace VellaDor.Utils
{
	/// <summary>
	/// Facts about the device and the installed app.
	/// </summary>
	public class NativePlatform
	{
		public static readonly NativePlatform Instance = new NativePlatform ();

		public string GetAppVersion ()
		{
			return Application.version;
		}
	}
}
