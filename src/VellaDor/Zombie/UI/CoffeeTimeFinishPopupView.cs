/*
 * View holding the label for gas produced during coffee time and the button that closes the popup.
 */
using UnityEngine;
using TMPro;
using strange.extensions.mediation.impl;
using I2.Loc;

namespace VellaDor.Zombie.UI
{
	public class CoffeeTimeFinishPopupView : View
	{

		#region Public members

		public TMP_Text lbGasProduced;
		public tk2dUIItem btnAwesome;
		#endregion
	}
}
