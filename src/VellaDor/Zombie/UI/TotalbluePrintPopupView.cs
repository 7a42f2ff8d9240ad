using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Shows how many blueprint boxes the player holds.
	/// </summary>
	public class TotalbluePrintPopupView : View
	{
		public tk2dTextMesh lbTotalBluePrint;
	}
}
