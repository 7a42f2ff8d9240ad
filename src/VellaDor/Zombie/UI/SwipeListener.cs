using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Screen measures for the swiping panels.
	/// </summary>
	public class SwipeListener : MonoBehaviour
	{
		/// <summary>
		/// The width of the screen in world units, as the main camera sees it (0 without a camera).
		/// </summary>
		public static float screenWith {
			get {
				Camera camera = Camera.main;
				if (camera == null) {
					return 0f;
				}
				return camera.ScreenToWorldPoint (new Vector3 (Screen.width, 0, 0)).x - camera.ScreenToWorldPoint (Vector3.zero).x;
			}
		}
	}
}
