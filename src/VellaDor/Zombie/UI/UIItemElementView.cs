/*
 * Displays one shop item: the price with its payment icon and background, the icon and
 * description, and the enabled or disabled look. Init stores the item data first, because the
 * Common chest branch makes the mediator read that data from this view. Chest items, whose
 * description contains lowercase "chest", keep their prefab icon and text and show the info
 * button; other items get them from the data.
 */
using UnityEngine;
using Zenject;
using strange.extensions.mediation.impl;
using System;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie.Model;
using VellaDor.ResourceManagement;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie;
using VellaDor.Zombie.Upgrade.Command;
using VellaDor.Service;
using VellaDor.Zombie.Model.Command;
using System.Linq;
using VellaDor.Extras;
using Object = UnityEngine.Object;
using VellaDor.Zombie.Battle.Command;
using TMPro;

namespace VellaDor.Zombie.UI
{
	public class UIItemElementView : View
	{
		
			
		public int itemID;

		#region ---------------- INITIALIZE  ----------------
		[SerializeField]
		public tk2dTextMesh lbDescription;
		[SerializeField]
		public tk2dTextMesh lbPrice;
		public TMPro.TextMeshPro lbCurrentMultiplier;
		public ItemData itemData;
		BoxCollider2D box;
		public tk2dUIItem btnBuyItem;
		public tk2dSprite itemIcon, spBackground, paymentTypeIcon;
		public GameObject disableState;
		public tk2dUIItem btnInfo;
        public tk2dTextMesh lbFreeChestCoolDown;
		#endregion

        internal void Init(ItemData itemData)
		{
            this.itemData = itemData;
            // The price is formatted with two decimals; a Common chest's price is then overwritten
            // by InitFreeChest.
            SetPrice(ZombieMath.ConvertToWackyString(itemData.BigPrice, 2), itemData.paymentType);
            if (!itemData.Description.Contains("chest"))
            {
                SetIcon(itemData.Icon);
                SetDescription(itemData.Description);
            }
            if (itemData.Description == "Common chest")
            {
                GetComponent<UIItemElementMediator>().InitFreeChest();
            }

			itemID = itemData.ID;
            btnInfo.gameObject.SetActive(itemData.Description.Contains("chest"));
		}

		internal void SetIcon(string iconName)
		{
            itemIcon.SetSprite(iconName.Trim());
		}
			
		internal void SetPrice(string price, PaymentType payment = PaymentType.Gas)
		{
            // A price string of exactly "0" is replaced by the localized free text.
            lbPrice.text = !price.Equals("0") ? price : I2.Loc.ScriptLocalization.Get("TID_TEXT_FREE");
			switch (payment)
			{
			case PaymentType.Gas:
				paymentTypeIcon.SetSprite("icon_gas");
				spBackground.SetSprite("upgradeIcon_gas_background");
				break;
			case PaymentType.Survivor:
				paymentTypeIcon.SetSprite("icon_worker");
				spBackground.SetSprite("upgradeIcon_survivor_background");
				break;
			case PaymentType.Diamond:
				paymentTypeIcon.SetSprite("icon_diamond");
				// Only the diamond case checks spBackground for null, so diamond items can be
				// built without a background sprite.
				if (spBackground != null)
					spBackground.SetSprite("upgradeIcon_diamond_background");
				break;
			
			}
		}

		internal void SetDescription(string description)
		{
			lbDescription.text = description;
		}

		/// <summary>
		/// Diamond items show they cannot be afforded by turning the price red; other payment types
		/// show the disableState overlay instead.
		/// </summary>
		internal void SetDisableState()
		{
			if (itemData.paymentType == PaymentType.Diamond)
				lbPrice.color = Color.red;
			else if (!disableState.activeSelf)
				disableState.SetActive(true);
		}

		/// <summary>
		/// Reports only the overlay, so diamond items, whose disabled look is the red price, always
		/// read as enabled here.
		/// </summary>
		internal bool GetState()
		{
			return !disableState.activeSelf;
		}

		internal void SetEnableState()
		{
			if (itemData.paymentType == PaymentType.Diamond)
				lbPrice.color = Color.white;
			else if (disableState.activeSelf)
				disableState.SetActive(false);
		}


	}


}
