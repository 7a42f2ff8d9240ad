using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The inventory's tabs: index 0 weapons, 1 abilities.
	/// </summary>
	[System.Serializable]
	public class InventoryUI
	{
		public GameObject abilityTab;

		public tk2dUIToggleButtonGroup toggleButtonGroup;
	}
}
