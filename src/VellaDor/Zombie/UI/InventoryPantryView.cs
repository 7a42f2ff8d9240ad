using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Inventory pantry: a scene view with no members of its own yet.
	/// </summary>
	public class InventoryPantryView : View
	{
	}
}
