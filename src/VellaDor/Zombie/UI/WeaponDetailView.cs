/*
 * Detail-panel weapon pack view. Its data-based Init copies the weapon and card quantity from the
 * slot-2 weapon preview, so that preview must be initialised first; the second Init fills the
 * rarity text, quantity, sprites and progress view. On purchase it dispatches the weapon name and
 * quantity to the card quantity signal and refreshes the small progress view.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using VellaDor.Zombie.Common;

    [Serializable]
    public class WeaponDetailView : PackView
    {
        public tk2dTextMesh rarityTypeText;
        
        public tk2dTextMesh quantityText;
        
        public tk2dSprite weaponIcon;
        
        public tk2dSprite weaponName;
        
        public WeaponSmallView weaponSmallView;
        
        private int quantity;
        
        private WeaponData weaponData;

        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            // Reached through the sale-offer mediator's preview view, not through this pack's own
            // data.
            WeaponPreview previewWeapon = ServiceLocator.Get<SaleOffPopUpMediator>().view.previewView.slot2View.weaponPreview;
            this.Init(previewWeapon.weaponData, previewWeapon.quantity);
        }
        
        public void Init(WeaponData weaponData, int quantity)
        {
            this.weaponData = weaponData;
            rarityTypeText.text = VariableShopStringValue.weaponText[weaponData.rarityType];
            quantityText.text = quantity.ToString();
            weaponIcon.SetSprite(weaponData.Name);
            weaponName.SetSprite(VariableShopStringValue.BIG_TITLE_SPRITE + weaponData.Name);
            this.weaponSmallView.Init(weaponData);
            this.quantity = quantity;
        }
        
        public override void SetGrayScale()
        {
            popUpView.SetGrayScale(this.weaponIcon);
            popUpView.SetGrayScale(this.weaponName);
            this.weaponSmallView.setGrayScale();
        }
        
        public override void SetNormal()
        {
            popUpView.SetNormal(this.weaponIcon);
            popUpView.SetNormal(this.weaponName);
            this.weaponSmallView.setNormal();
        }
        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
            // Runs after the base handling; the small view is then re-initialised from the same
            // weaponData after the quantity change is dispatched.
            signalManager.changeWeaponAndAbilityCardQuantitySignal.Dispatch(weaponData.Name, quantity);
            this.weaponSmallView.Init(weaponData);
        }
    }
}
