/*
 * Int enum of four packs, from LegendarySpecific at 0 to BluePrintPack at 3.
 */
namespace VellaDor.Zombie
{
	public enum TypeOfSlot2Pack
	{
		LegendarySpecific,
		RareSpecific,
		CommonSpecific,
		BluePrintPack
	}
}
