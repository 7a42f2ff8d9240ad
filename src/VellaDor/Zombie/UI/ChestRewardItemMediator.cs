/*
 * Chooses which reward panel ChestRewardItemView shows for a tap on an opened chest or for a shop
 * purchase. OnOpenChest must store the ChestRewardData first; OnTapOnChest then maps a tap index
 * to diamonds, toolboxes or one card. Both handlers hide all four reward objects before asking the
 * view to fill one panel, so only the newly chosen panel stays active.
 */
using VellaDor.Database.Google;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using Vellador.TypeOfPackExtension;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    public class ChestRewardItemMediator : EventMediator
    {
        [Inject]
        public ChestRewardItemView view
        {
            get;
            set;
        }

        [Inject]
        public IPlayerData playerData
        {
            get;
            set;
        }

        /// <summary>
        /// Set only by OnOpenChest; OnTapOnChest reads it without a null check, so it must be set
        /// before any tap.
        /// </summary>
        public ChestRewardData rewardData;

        public override void OnRegister()
        {
        }

        public void OnTapOnChest(int currentItem)
        {
            this.view.CardObj.SetActive(false);
            this.view.DiamondObj.SetActive(false);
            this.view.BluePrintObj.SetActive(false);
            this.view.CardSpark.SetActive(false);
            // Index mapping: 1 shows diamonds, 3 and above show card currentItem - 3 (tap 3 is the
            // first card, tap 5 the third), and every other value, such as 0 or 2, shows
            // toolboxes.
            bool flag = currentItem > 2;
            if (flag)
            {
                this.view.InitCard(this.rewardData.cardName[currentItem - 3], this.rewardData.cardQuantity[currentItem - 3]);
            }
            else
            {
                bool flag2 = currentItem == 1;
                if (flag2)
                {
                    // The player's diamond total already includes this reward; the view subtracts
                    // the gain to show the amount before it and counts up from there.
                    this.view.InitDiamond(this.rewardData.diamond, this.playerData.Detail.diamond);
                }
                else
                {
                    this.view.InitBluePrint(this.rewardData.normailToolBox, this.rewardData.uniqueToolBox);
                }
            }
        }

        public void OnOpenChest(ChestRewardData data)
        {
            this.rewardData = data;
        }

        public void OnBuyVariableShopDiamondItemsSuccess(VariableShopOfferItemRawData data)
        {
            this.view.CardObj.SetActive(false);
            this.view.DiamondObj.SetActive(false);
            this.view.BluePrintObj.SetActive(false);
            this.view.CardSpark.SetActive(false);
            // Weapon packs show the weapon previewed in slot 2 of the sale-off popup, read through
            // ServiceLocator together with its quantity; other packs show the pack's blueprints as
            // normal toolboxes with zero unique.
            bool flag = data.TYPEOFPACK.IsWeaponPack();
            if (flag)
            {
                WeaponData weaponData = ServiceLocator.Get<SaleOffPopUpMediator>().view.previewView.slot2View.weaponPreview.weaponData;
                int quantity = ServiceLocator.Get<SaleOffPopUpMediator>().view.previewView.slot2View.weaponPreview.quantity;
                this.view.InitCard(weaponData.Name, quantity);
            }
            else
            {
                this.view.InitBluePrint(data.Blueprints, 0);
            }
        }
    }
}
