using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Top bar: the player's gas, diamonds and survivors, and the buttons beside them.
	/// </summary>
	public class PlayerInfoView : View
	{
		public tk2dTextMesh lbGas;
		public tk2dTextMesh lbDiamond;
		public tk2dTextMesh lbSurvivor;

		public tk2dUIItem btnGas;
		public tk2dUIItem btnDiamond;
		public tk2dUIItem btnSurvivor;
		public tk2dUIItem btnInfo;
	}
}
