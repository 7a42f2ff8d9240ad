using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Effect shown over a blueprint floor when it is built or upgraded, with a short message.
	/// </summary>
	public class FXBluePrintDoubleProfit : MonoBehaviour
	{
		public tk2dTextMesh lbMessage;

		public void ChangeMessage (string message)
		{
			lbMessage.text = message;
		}
	}
}
