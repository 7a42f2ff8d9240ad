/*
 * Legendary chest pack view: shows the rare chest count and diamond amount, picks a big or small
 * chest sprite, and on purchase adds the offer's chests to the unopened totals and triggers chest
 * opening.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;

    [Serializable]
    public class LegendaryChestView : PackView
    {
        
        public tk2dTextMesh rareChestText;
        
        public tk2dTextMesh diamondText;

        public tk2dSprite legendaryChest;
        
        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            rareChestText.text = data.Rarechest.ToString();
            diamondText.text = data.Diamond.ToString();
            // Views under a parent named "Detail" use the big sprite table and all others the
            // small one; both are indexed by the legendary chest count.
            if (obj.transform.parent.name == "Detail") {
                legendaryChest.SetSprite(VariableShopStringValue.bigLegendaryChestSprite[data.Legendarychest]);
            } else {
                legendaryChest.SetSprite(VariableShopStringValue.smallLegendaryChestSprite[data.Legendarychest]);
            }
        }
        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
            this.DoOpenChests();
        }
        
        public override void SetGrayScale()
        {
            popUpView.SetGrayScale(this.legendaryChest);
        }
        
        public override void SetNormal()
        {
            popUpView.SetNormal(this.legendaryChest);
        }
    }
}
