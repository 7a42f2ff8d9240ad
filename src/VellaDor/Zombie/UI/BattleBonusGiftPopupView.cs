using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Bonus-gift wheel shown after a won battle: the wheel, the spin button and its diamond price.
	/// </summary>
	public class BattleBonusGiftPopupView : View
	{
		public Transform wheel;
		public tk2dUIItem btnDoSpin;
		public tk2dTextMesh lbDiamondCost;
	}
}
