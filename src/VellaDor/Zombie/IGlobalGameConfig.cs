/*
 * Global game settings: the blueprint drop rate and blueprint config, a list of tap bonus configs,
 * the room ID that unlocks moving on, and the profit for each Facebook friend.
 */
using System.Collections.Generic;
using VellaDor.Zombie.Model.BluePrint;

namespace VellaDor.Zombie
{
    public interface IGlobalGameConfig
    {
        VellaDor.Zombie.Model.BluePrint.BluePrintDropRate BluePrintDropRate { get; set; }
        List<TapBonusConfig> TapBonusConfig { get; set; }
        int RoomIDToUnlockMovingOn { get; set; }
        float PerFacebookFriendProfit { get; set; }

        BluePrintConfig BluePrint { get; set; }
    }
}
