namespace VellaDor.Zombie
{
	//Button State will help detect what the priority button should pop up at the moment.
	public enum ButtonState : byte
	{
		/// <summary>
		/// Only LevelUp is numbered; the rest follow in list order, so battle is 8.
		/// </summary>
		LevelUp = 0,
		LuckyTime,
		AddFriends,
		WorkFaster,
		Upgrade,
		FogAway,
		MovingOn,
        variableShop,
        battle
	}
}
