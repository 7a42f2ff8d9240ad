// Stand-in for UnityEngine (engine): Handheld, the device's busy indicator; there is no device, so it is only a flag
namespace UnityEngine
{
	public static class Handheld
	{
		internal static bool activityIndicatorShown;

		public static void StartActivityIndicator () { activityIndicatorShown = true; }
		public static void StopActivityIndicator () { activityIndicatorShown = false; }
	}
}
