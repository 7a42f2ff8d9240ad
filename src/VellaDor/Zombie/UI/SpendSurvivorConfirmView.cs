using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Asks before a shop item that costs a large share of the survivors is bought.
	/// </summary>
	public class SpendSurvivorConfirmView : View
	{
		public tk2dUIItem btnBuy;
		public tk2dUIItem btnCancel;
		public tk2dTextMesh lbPrice;
	}
}
