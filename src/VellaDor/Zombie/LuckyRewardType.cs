/*
 * Byte enum of ten lucky rewards, from TenDiamonds at 0 to FifteenDiamonds at 9.
 */
namespace VellaDor.Zombie
{
	public enum LuckyRewardType : byte
	{
		TenDiamonds = 0,
		OneCommonChest,
		TwoLuckySpinClone,
		BigTime,
		FogAway,
		ThreeDiamonds,
		SuperCoffeeTime,
		TwoLuckySpin,
		SmallTime,
		FifteenDiamonds
	}
}
