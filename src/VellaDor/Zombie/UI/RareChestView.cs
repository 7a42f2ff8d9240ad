/*
 * Rare chest pack view: shows the common chest count and diamond amount, picks a big or small rare
 * chest sprite, and on purchase adds the offer's chests to the unopened totals and triggers chest
 * opening.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using UnityEngine;
    using VellaDor.Database.Google;

    [Serializable]
    public class RareChestView : PackView
    {
        
        public tk2dTextMesh commonChestText;
        
        public tk2dTextMesh diamondText;
        
        public tk2dSprite rareChest;
        
        public override void Init(VariableShopOfferItemRawData data)
        {
            base.Init(data);
            commonChestText.text = data.Commondchest.ToString();
            diamondText.text = data.Diamond.ToString();

            // A parent named "Detail" selects the big sprite table and any other parent the small
            // one; the rare chest count is the index.
            if (obj.transform.parent.name == "Detail" ) {
                rareChest.SetSprite(VariableShopStringValue.bigRareChestSprite[data.Rarechest]);
            } else {
                rareChest.SetSprite(VariableShopStringValue.smallRareChestSprite[data.Rarechest]);
            }
        }

        public override void OnBuySuccess()
        {
            base.OnBuySuccess();
            DoOpenChests();
        }
        public override void SetGrayScale()
        {
            popUpView.SetGrayScale(this.rareChest);
        }
        
        public override void SetNormal()
        {
            popUpView.SetNormal(this.rareChest);
        }
    }
}
