/*
 * Shows one room level-up achievement as a tile. Init fills the bonus text and the level label,
 * and picks an icon by bonus type. UnlockAchiment then switches the icon, background and frame
 * between their locked and unlocked looks. Init must run first, because UnlockAchiment builds on
 * the icon sprite id that Init stores.
 */
using UnityEngine;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;

public class RoomAchievementItemView : strange.extensions.mediation.impl.View
{
    public tk2dTextMesh lbLevel;
    public tk2dTextMesh lbBonus;
    public tk2dSprite icon;
    public IRoomLeveUpAchievement data;
    public tk2dSprite backGround;
    public tk2dSprite border;
    /// <summary>
    /// Sprite id of the unlocked icon, taken in Init after SetSprite has resolved the icon name.
    /// </summary>
    private int iconSpriteId;

    private string header;

    public void Init()
    {
        lbBonus.text = data.Display;
        switch (data.BonusType)
        {
            case BonusType.CollectingTimeSpeed:
                icon.SetSprite(IconName.LevelRewardTimeFaster);
                iconSpriteId = icon.spriteId;
                break;
            case BonusType.Profit:
                icon.SetSprite(IconName.LevelRewardMoreProfit);
                iconSpriteId = icon.spriteId;
                break;
            case BonusType.AtkDmg:
                icon.SetSprite(IconName.LevelRewardAtkDame);
                iconSpriteId = icon.spriteId;
                break;
            case BonusType.AtkSpeed:
                icon.SetSprite(IconName.LevelRewardAtkSpeed);
                iconSpriteId = icon.spriteId;
                break;
        }
        lbLevel.text = string.Format("level {0}", data.Level);
    }

    public void UnlockAchiment(bool unlocked)
    {
        // The locked icon is the sprite whose id is one below the unlocked one, so this relies on
        // each locked variant sitting just before its unlocked icon in the sprite collection.
        icon.SetSprite(unlocked ? iconSpriteId : iconSpriteId - 1);
        backGround.SetSprite(unlocked ? "achievement_bg_unlocked" : "achievement_bg_locked");
        border.SetSprite(unlocked ? "achievement_frame_unlocked" : "achievement_frame_locked");
    }
}
