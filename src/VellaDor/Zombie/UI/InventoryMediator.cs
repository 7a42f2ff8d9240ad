using System.Collections.Generic;
using System.Linq;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Holds the inventory's item views, one list per tab; the tutorial reaches it through
	/// ServiceLocator. A room's weapon or ability button opens it (OnOpenInventory, with the tab)
	/// for RoomView.currentRoomView; "use" equips the item on that room, through the confirmation
	/// popup where the item sits on another room.
	/// </summary>
	public class InventoryMediator : EventMediator
	{
		[Inject]
		public InventoryView view { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData { get; set; }

		[Inject]
		public EquipWeaponAndAbilitySignal equipWeaponAndAbilitySignal { get; set; }

		public List<InventoryItemView> listWeaponItemView = new List<InventoryItemView> ();

		public List<InventoryItemView> listAbilityItemView = new List<InventoryItemView> ();

		private RoomView room;

		public override void OnRegister ()
		{
			ServiceLocator.Set<InventoryMediator> (this);
			view.itemTemplate.gameObject.SetActive (false);
			view.btnBack.OnClick += OnBack;
			view.inventory.toggleButtonGroup.OnChange += OnTabChange;
			dispatcher.AddListener (GameEvent.OnOpenInventory, OnOpenInventory);
			dispatcher.AddListener (GameEvent.UseWeaponAndAbility, OnUse);
			dispatcher.AddListener (GameEvent.OnUpgradeItemFinish, OnUpgradeItemFinish);
			gameObject.SetActive (false);
		}

		void OnOpenInventory (IEvent payload)
		{
			room = RoomView.currentRoomView;
			gameObject.SetActive (true);
			view.inventory.toggleButtonGroup.SelectedIndex = (int)payload.data;
			OnTabChange (view.inventory.toggleButtonGroup);
			Fill (listWeaponItemView, view.weaponPantry, weaponAndAbilityData.weaponCollection.data.Cast<IWeaponAndAbility> ());
			Fill (listAbilityItemView, view.abilityPantry, weaponAndAbilityData.activeAbilityCollection.data.Cast<IWeaponAndAbility> ()
				.Concat (weaponAndAbilityData.passiveAbilityCollection.data.Cast<IWeaponAndAbility> ()));
		}

		void OnUpgradeItemFinish ()
		{
			foreach (InventoryItemView item in listWeaponItemView.Concat (listAbilityItemView)) {
				item.Init (item.data);
			}
		}

		/// <summary>
		/// Lists the owned (level 1 or more) items of one tab: the weapons, or the abilities,
		/// active then passive.
		/// </summary>
		void Fill (List<InventoryItemView> list, InventoryPantryView pantry, IEnumerable<IWeaponAndAbility> items)
		{
			foreach (InventoryItemView old in list) {
				Destroy (old.gameObject);
			}
			list.Clear ();
			foreach (IWeaponAndAbility data in items.Where (e => e.Level > 0)) {
				GameObject go = (GameObject)Instantiate (view.itemTemplate.gameObject);
				go.transform.SetParent (pantry.transform, false);
				go.SetActive (true);
				InventoryItemView item = go.GetComponent<InventoryItemView> ();
				item.Init (data);
				list.Add (item);
			}
		}

		void OnTabChange (tk2dUIToggleButtonGroup group)
		{
			view.weaponPantry.gameObject.SetActive (group.SelectedIndex == 0);
			view.abilityPantry.gameObject.SetActive (group.SelectedIndex == 1);
		}

		void OnUse (IEvent payload)
		{
			IWeaponAndAbility data = (IWeaponAndAbility)payload.data;
			if (data.roomIdEquip != 0 && data.roomIdEquip != room.roomModel.ID) {
				dispatcher.Dispatch (GameEvent.ShowEquipWeaponAndAbilityConfirm, data);
			} else {
				equipWeaponAndAbilitySignal.Dispatch (data.Name, room.roomModel.ID);
			}
		}

		void OnBack ()
		{
			gameObject.SetActive (false);
		}
	}
}
