/*
 * Int enum of four packs, from BluePrintFull at 0 to DiamondPack at 3.
 */
namespace VellaDor.Zombie
{
	public enum TypeOfSlot1Pack
	{
		BluePrintFull,
		LegendaryChest,
		RareChest,
		DiamondPack
	}
}
