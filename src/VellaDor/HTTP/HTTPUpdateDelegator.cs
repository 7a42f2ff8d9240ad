using System.Collections;
using UnityEngine;

namespace VellaDor.HTTP
{
	/// <summary>
	/// Runs the requests' callbacks at the end of each frame, so they touch the game only from the
	/// game's own thread, and before the frame that sent them ends.
	/// </summary>
	public class HTTPUpdateDelegator : MonoBehaviour
	{
		void Awake ()
		{
			StartCoroutine (Deliver ());
		}

		IEnumerator Deliver ()
		{
			while (true) {
				yield return new WaitForEndOfFrame ();
				HTTPRequestManager.RunFinished ();
			}
		}
	}
}
