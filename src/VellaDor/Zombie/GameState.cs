namespace VellaDor.Zombie
{
	/// <summary>
	/// Stored in a byte; members run 0 to 11, with OpenChest at 11.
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
        
	}
}
