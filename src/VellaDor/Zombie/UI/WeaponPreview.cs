/*
 * Slot-2 weapon pack preview: finds the weapon named by the player's slot2WeaponName in the weapon
 * collection, shows its rarity, icon, small title and card quantity, and exposes weaponData and
 * quantity for the detail view to copy.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;
    using VellaDor.Utils;
    using VellaDor.Zombie.Common;

    [Serializable]
    public class WeaponPreview : PackView
    {

        public tk2dTextMesh rarityTypeText;
        
        public tk2dSprite weaponIcon;
        
        public tk2dSprite weaponName;


        public tk2dTextMesh quantityText;

        public WeaponData weaponData;
        
        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            // List.Find returns the first weapon whose Name matches.
            weaponData = ServiceLocator.Get<WeaponAndAbilityCollection>().weaponCollection.data.Find(e => {
                return e.Name == signalManager.playerData.OtherInfo.slot2WeaponName;
            });
            // The largest of the three card counts is shown: common 0, rare 10 and legendary 0
            // gives 10.
            quantity = Math.Max(Math.Max(data.Commoncards, data.Rarecards), data.Legendarycards);
            rarityTypeText.text = VariableShopStringValue.weaponText[weaponData.rarityType];
            quantityText.text = quantity.ToString();
            weaponIcon.SetSprite(weaponData.Name);
            weaponName.SetSprite(VariableShopStringValue.SMALL_TITLE_SPRITE + weaponData.Name);
        }

        public bool hadWeapon;
        
        public int quantity;
        
        public override void SetGrayScale()
        {
            popUpView.SetGrayScale(this.weaponIcon);
            popUpView.SetGrayScale(this.weaponName);
            // The rarity text turns white when sold out; SetNormal restores the rarity colour from
            // RarityValue.
            rarityTypeText.color = Color.white;
        }
        
        public override void SetNormal()
        {
            popUpView.SetNormal(this.weaponIcon);
            popUpView.SetNormal(this.weaponName);
            rarityTypeText.color = RarityValue.color[weaponData.rarityType];
        }
    }
}
