namespace VellaDor.Zombie
{
	/// <summary>
	/// One row of the tap bonus settings in Data/GlobalGameConfig. No code reads its values yet.
	/// </summary>
	public class TapBonusConfig
	{
	}
}
