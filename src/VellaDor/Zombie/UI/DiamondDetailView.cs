/*
 * Detail-panel view of a diamond pack: shows the discount percentage and a diamond sprite chosen
 * by the pack's diamond amount, and grays that sprite when the slot is sold out.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;

    [Serializable]
    public class DiamondDetailView : PackView
    {
        public tk2dTextMesh discountText;
        
        public tk2dSprite diamond;

        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            // A Saleoffpercentage of 30 is shown as "30%".
            discountText.text = data.Saleoffpercentage.ToString() + "%";
            // The sprite table is indexed by the diamond amount itself.
            diamond.SetSprite(VariableShopStringValue.diamondSprite[data.Diamond]);
        }
        
        public override void SetGrayScale()
        {
            popUpView.SetGrayScale(this.diamond);
        }
        
        public override void SetNormal()
        {
            popUpView.SetNormal(this.diamond);
        }

        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
        }
    }
}
