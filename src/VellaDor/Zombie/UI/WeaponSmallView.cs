/*
 * Compact weapon progress display made of level text, a "cards/required" counter and a progress
 * bar, where the requirement comes from the card level table for the weapon's rarity and current
 * level.
 */
namespace VellaDor.Zombie.UI
{
    using System;
    using VellaDor.Database.Google;
    using VellaDor.Zombie.Battle;
    using UnityEngine;

    [Serializable]
    public class WeaponSmallView
    {
        public tk2dSprite icon;
        
        public tk2dUIProgressBar progressBar;
        
        public tk2dTextMesh levelText;
        
        public tk2dTextMesh progressText;
        
        public static SaleOffPopUpView popUpView;

        public void Init(WeaponData data)
        {
            this.icon.SetSprite(data.Name);
            tk2dTextMesh levelText = this.levelText;
            string str = "Level ";
            int level = data.Level;
            levelText.text = str + level.ToString();
            // Indexed by rarity, then by the weapon's current level.
            int cardToUpLevel = ConfigReader.ReadCardLevelData()[data.rarityType][data.Level];
            this.progressText.text = data.Cards.ToString() + "/" + cardToUpLevel.ToString();
            // Level 0 always shows an empty bar; otherwise 12 cards against 20 required gives 0.6.
            if (data.Level == 0)
            {
                this.progressBar.Value = 0f;
            }
            else
            {
                this.progressBar.Value = ((float)data.Cards) / ((float)cardToUpLevel);
            }
            // Once the cards reach the requirement, the bar uses the full green sprite.
            if (data.Cards >= cardToUpLevel)
            {
                this.progressBar.clippedSpriteBar.SetSprite("item_levelBar_full_green");
            }
        }

        /// <summary>
        /// Grays the icon and the bar's clipped sprite; setNormal restores both.
        /// </summary>
        public void setGrayScale()
        {
            popUpView.SetGrayScale(this.icon);
            popUpView.SetGrayScale(this.progressBar.clippedSpriteBar);
        }
        public void setNormal()
        {
            popUpView.SetNormal(this.icon);
            popUpView.SetNormal(this.progressBar.clippedSpriteBar);
        }
    }
}
