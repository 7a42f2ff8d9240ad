/*
 * State for each room: names of the equipped and previous weapon and ability, attack bonuses,
 * Facebook friends, flags for unlocking and level, blueprint and unlock data, and revenue and
 * loading-time values. Revenue, prices and the profit bonus are BigDouble, while times and the
 * other bonuses are double, float or int, so moving a value between them means converting it.
 */
using System.Collections.Generic;
using VellaDor.Big;

namespace VellaDor.Zombie
{
	public interface IRoomData
	{
		string WeaponName { get; set; }
		string AbilityName { get; set; }
		string LastWeaponName { get; set; }
		string LastAbilityName { get; set; }
		double AtkDmgBonus { get; set; }
		double AtkSpeedBonus { get; set; }

		/// <summary>
		/// Nothing here ties FacebookFriendNumber to FriendIDs.Count; the two are set separately.
		/// </summary>
		int FacebookFriendNumber { get; set; }

		List<string> FriendIDs { get; set; }
		//FriendIDs should only contain list of IDs of FB friends. They use service to get their profile picture

		int ID { get; set; }

		bool IsFirstTimeUnlocked { get; set; }

		bool AutoCollectProduction { get; set; }

		bool RateDisplay { get; set; }

		bool IsUnlocked { get; set; }

		int Level { get; set; }

		double LoadingTimeBonus { get; set; }

		BigDouble ProfitBonus { get; set; }

		float LevelUpPriceReducePermanent { get; set; }

		float LevelUpPriceReduceTemp { get; set; }

		float LevelUpPriceUpgradeBonus { get; set;}

		int DoubleProfitUpgradeTime { get; set; }

		BluePrintCollection BluePrint { get; set; }

		RoomUnlockCondition UnlockCondition { get; set; }

		RoomInfo Info { get; set; }

		bool IsGathered { get; set; }

		double CurrentLoadingTime { get; set; }

		BigDouble RoomRevenue { get; set; }

		BigDouble CurrentRoomRevenue { get; set; }

		double TotalLoadingTime { get; set; }

		BigDouble NextUpgradePrice { get; set; }

		BigDouble RoomRevenuePerSecond { get; set; }

		bool IsAbleToBuildWithBluePrint { get; set; }

		int NextLevelEffected { get; set; }

		int PreviousLevelEffected { get; set; }

		bool ActiveBluePrintEffect { get; set; }

		/// <summary>
		/// SetToDefaultValue takes no arguments, so it resets the room in place rather than
		/// returning a new one.
		/// </summary>
		void SetToDefaultValue();

		/// <summary>
		/// Returns a JSONObject, not a string as IPlayerData.ToJson does.
		/// </summary>
		JSONObject ToJson();
	}

}
