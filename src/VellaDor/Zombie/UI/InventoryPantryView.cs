using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// One shelf of the inventory: the item views of one tab sit under it.
	/// </summary>
	public class InventoryPantryView : View
	{
	}
}
