namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// Sixteen members, TYPE_1 at 0 through GODZILLA at 15, well inside the byte range.
	/// </summary>
	public enum ZombieCodeName : byte
	{
		TYPE_1 = 0,
		TYPE_2,
		TYPE_3,
		SKATER,
		FOOTBALLER,
		TRANS,
		BIKER,
		TANK,
		BLOB,
		KONG,
		MECH,
		SKATER_2,
		FLY,
		PILOT,
		ALIEN,
		GODZILLA
	}
}
