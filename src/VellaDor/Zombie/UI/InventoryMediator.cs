using System.Collections.Generic;
using strange.extensions.mediation.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Holds the inventory's item views, one list per tab; the tutorial reaches it through
	/// ServiceLocator.
	/// </summary>
	public class InventoryMediator : EventMediator
	{
		[Inject]
		public InventoryView view { get; set; }

		public List<InventoryItemView> listWeaponItemView = new List<InventoryItemView> ();

		public List<InventoryItemView> listAbilityItemView = new List<InventoryItemView> ();

		public override void OnRegister ()
		{
			ServiceLocator.Set<InventoryMediator> (this);
		}
	}
}
