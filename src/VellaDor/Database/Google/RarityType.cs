namespace VellaDor.Database.Google
{
	/// <summary>
	/// Card rarity. The upper-case names are the same values under the spelling some tables use.
	/// Normal is the plain frame of an empty slot.
	/// </summary>
	public enum RarityType
	{
		Common = 0,
		Rare,
		Legendary,
		Normal,
		COMMON = Common,
		RARE = Rare,
		LEGENDARY = Legendary
	}
}
