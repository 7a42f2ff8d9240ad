namespace VellaDor.Zombie
{
	/// <summary>
	/// Diamond amounts from Data/DiamondConfiguration: the level-up rewards and the price of a
	/// lucky wheel spin.
	/// </summary>
	public class FFDiamondConfig
	{
		public int RewardOnEachLevel;
		/// <summary>
		/// Given instead of RewardOnEachLevel when the new level is a multiple of 10.
		/// </summary>
		public int RewardOnEach10Level;
		public int LuckyWheelDiamond;
	}
}
