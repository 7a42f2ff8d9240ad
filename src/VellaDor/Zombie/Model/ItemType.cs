namespace VellaDor.Zombie.Model
{
    public enum ItemType : byte
    {
        /// <summary>
        /// Values follow list order from 0, so Chest is 13. Append rather than insert to keep
        /// existing values.
        /// </summary>
        AutoCollectProduction = 0,

        CollectSurvivorWithoutRestart,
        
        ProfitBonus,
        
        LoadingTimeBonus,
        
        SurvivorProductiveBonus,
        
        RoomLeveUpBonus,
        
        MoveClock, //Fast forward 30s
        
        CarUpgrade, //Fast forward 1 level
        
        TapUpgrade, //Each tap produce more profit
        
	    ThreeBoxes,
	    
	    SpecialBluePrintBox,

	    OneBox,

        RateDisplay,

        Chest
    }
}
