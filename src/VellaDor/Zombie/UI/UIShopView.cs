using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The shop popup. Its tabs, in the toggle group's order: 0 diamond packs, 1 settings, 2 gas, 3
	/// diamond upgrades, 4 survivor, 5 chests.
	/// </summary>
	public class UIShopView : View
	{
		public tk2dUIToggleButtonGroup toggleGroupButton;

		public tk2dUIScrollableArea gasCollection;
		public tk2dUIScrollableArea survivorCollection;
		public tk2dUIScrollableArea diamondCollection;
		public ShopChestView chestShop;
		public ShopSettingsView settings;
		public ShopStatsView statsView;

		public tk2dUIItem btnGasQuickBuy;
		public tk2dUIItem btnSurvivalQuickBuy;
		public SurvivorConfirmPopup survivorConfirm;

		/// <summary>
		/// Message shown on a gas or survivor tab once every item of it was bought.
		/// </summary>
		public GameObject buyAll;
		public tk2dTextMesh lbToolBoxes;
		/// <summary>
		/// Badge on the chest tab while a free chest is waiting.
		/// </summary>
		public GameObject freeChestBadge;
		public string contactEmail;

		/// <summary>
		/// Shows the "bought all" message when the tab whose list ran out is the one in view.
		/// </summary>
		public void EnableBuyAllMess (int tabIndex)
		{
			buyAll.SetActive (toggleGroupButton.SelectedIndex == tabIndex);
		}

		public void SendEmail ()
		{
			Application.OpenURL ("mailto:" + contactEmail);
		}

		public void OnFreeChest (bool isFree)
		{
			freeChestBadge.SetActive (isFree);
		}
	}
}
