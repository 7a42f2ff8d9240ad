using UnityEngine;

namespace VellaDor.Utils
{
	/// <summary>
	/// Where a device keeps the app's files in internal and in external storage. Off a device both
	/// are the one folder the engine gives, Application.persistentDataPath.
	/// </summary>
	public static class AndroidFilePaths
	{
		public static string GetInternalSavePath ()
		{
			return Application.persistentDataPath;
		}

		public static string GetExternalSavePath ()
		{
			return Application.persistentDataPath;
		}
	}
}
