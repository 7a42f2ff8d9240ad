using System;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Player-wide bonuses and the timers of the boosts (fog away, coffee time, Facebook friends).
	/// Multipliers start at 1.
	/// </summary>
	[Serializable]
	public class GlobalBonus
	{
		/// <summary>
		/// Each survivor adds this share of profit until shop items raise it.
		/// </summary>
		public const float BaseSurvivorProfitBonus = 0.02f;

		public float PermamentProfitBonus;
		public double ProfitBonus;
		public BigDouble TotalSurivorProfitBonus;
		public float LoadingTimeBonus;
		public float SurvivorProfitBonus;
		public bool IsApplyFogAway;
		public bool IsCoffeeTimeActivated;
		public bool IsFacebookFriendsActivated;
		public bool IsSuperCoffeeTimeAvailable;
		public int CoffeeTimeCountDownRemain;
		public BigDouble CoffeeTimeGasProduced;
		public int FogAwayTimeRemain;
		public float ProfitBonusPerFBFriend;
		public long FacebookTimeRemain;

		public GlobalBonus ()
		{
			PermamentProfitBonus = 1;
			ProfitBonus = 1;
			LoadingTimeBonus = 1;
			SurvivorProfitBonus = BaseSurvivorProfitBonus;
		}

		/// <summary>
		/// Moving on clears the items bought with gas and survivors, so their bonuses go back to
		/// the start. A running fog away keeps its profit factor until it ends; permanent bonuses
		/// and the boost timers stay.
		/// </summary>
		public void SetToDefatulValueAfterMovingOn ()
		{
			ProfitBonus = IsApplyFogAway ? ZombieGameConstant.FogAwayProfitBonus : 1;
			LoadingTimeBonus = 1;
			SurvivorProfitBonus = BaseSurvivorProfitBonus;
		}
	}
}
