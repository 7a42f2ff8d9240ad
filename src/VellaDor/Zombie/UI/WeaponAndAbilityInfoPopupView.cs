using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// An inventory item's info: its name, rarity, level and description.
	/// </summary>
	public class WeaponAndAbilityInfoPopupView : View
	{
		public tk2dTextMesh lbName;
		public tk2dTextMesh lbRarity;
		public tk2dTextMesh lbLevel;
		public tk2dTextMesh lbDescription;
		public tk2dUIItem btnClose;
	}
}
