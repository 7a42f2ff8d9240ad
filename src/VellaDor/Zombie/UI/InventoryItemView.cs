using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// One weapon or ability in the inventory, with its use (equip) button.
	/// </summary>
	public class InventoryItemView : View
	{
		public IWeaponAndAbility data;

		public tk2dUIItem btnUse;
	}
}
