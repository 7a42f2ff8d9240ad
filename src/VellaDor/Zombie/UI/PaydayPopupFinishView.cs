using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Payday finish popup: the gas the payday added, and its close button.
	/// </summary>
	public class PaydayPopupFinishView : View
	{
		public tk2dTextMesh lbGasProduced;
		public tk2dUIItem btnAwesome;
	}
}
