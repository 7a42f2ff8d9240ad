namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// Sixteen members, Type1 at 0 through Godzilla at 15, well inside the byte range.
	/// </summary>
	public enum ZombieCodeName : byte
	{
		Type1 = 0,
		Type2,
		Type3,
		Skater,
		Football,
		Trashbag,
		Biker,
		Tank,
		Bigblob,
		KingKong,
		Golem,
		AirBalloon,
		Flying,
		Pilot,
		Alien,
		Godzilla
	}
}
