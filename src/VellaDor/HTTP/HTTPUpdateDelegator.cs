using UnityEngine;

namespace VellaDor.HTTP
{
	/// <summary>
	/// Runs the finished requests' callbacks in the frame loop, so they touch the game only from
	/// the game's own thread.
	/// </summary>
	public class HTTPUpdateDelegator : MonoBehaviour
	{
		void Update ()
		{
			HTTPRequestManager.RunFinished ();
		}
	}
}
