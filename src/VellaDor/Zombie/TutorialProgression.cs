using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Which tutorial steps the player has finished or been shown.
	/// </summary>
	[Serializable]
	public class TutorialProgression
	{
		public bool IsDone;
		public bool IsShowSurvivorStep;
		public bool IsShowChestShopStep;
		public bool IsShowBluePrintStep;
		public bool IsShowFirstTimeBattleStep;
		public bool IsShowFirstTimeWinBattleStep;
		public bool IsShowFirstTimeOpenChest;
		/// <summary>
		/// Progress of the first chest opening, 0 (not started) to 3.
		/// </summary>
		public int FirstTimeOpenChestState;
	}
}
