namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Which face of a room is shown.
	/// </summary>
	public enum RoomState
	{
		LockedState = 0,
		UnlockedState,
		NormalState,
		LevelUpState,
		BluePrintState,
		BuildFloorState,
		FacebookState
	}
}
