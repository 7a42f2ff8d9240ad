using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The weapon and ability inventory of a room: the owned weapons on one pantry, the owned
	/// abilities on the other, each a copy of itemTemplate.
	/// </summary>
	public class InventoryView : View
	{
		public InventoryUI inventory;

		public tk2dUIItem btnBack;

		public InventoryItemView itemTemplate;

		public InventoryPantryView weaponPantry;

		public InventoryPantryView abilityPantry;
	}
}
