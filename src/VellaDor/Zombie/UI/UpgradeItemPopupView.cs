using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// An item's upgrade: its level and its cards against those the next level takes.
	/// </summary>
	public class UpgradeItemPopupView : View
	{
		public tk2dTextMesh lbName;
		public tk2dTextMesh lbLevel;
		public tk2dTextMesh lbCards;
		public tk2dUIItem btnUpgrade;
		public tk2dUIItem btnClose;
	}
}
