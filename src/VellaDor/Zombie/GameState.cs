namespace VellaDor.Zombie
{
	/// <summary>
	/// Stored in a byte; members run 0 to 11, with OpenChest at 11. Tap, MainTown, RoomMap and GAMEPLAY
	/// are other names for Normal: nothing sets them, and their readers wait for normal play.
	/// </summary>
	public enum GameState : byte
	{
		Normal = 0,
		LevelUp,
		Upgrade,
		AddFriend,
		GatherSurvivor,
		CoffeTime,
		MovingOnStart,
		LuckyWheel,
		RateUs,
		Inventory,
        Battle,
        OpenChest,
        Tap = Normal,
        MainTown = Normal,
        RoomMap = Normal,
        GAMEPLAY = Normal,
        
	}
}
