using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The weapon and ability inventory of the rooms.
	/// </summary>
	public class InventoryView : View
	{
		public InventoryUI inventory;

		public tk2dUIItem btnBack;
	}
}
