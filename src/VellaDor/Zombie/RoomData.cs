/*
 * Holds one room's saved and computed state. The constructor and SetBonusesToDefault give a new
 * room neutral values, SetToDefaultValue returns a room to locked, and ToJson writes the saved
 * fields as a JSON object. RoomRevenuePerSecond is worked out from RoomRevenue and
 * TotalLoadingTime, not stored. Info supplies the base loading time that a reset restores.
 */
using System;
using System.Collections.Generic;
using VellaDor.Big;

namespace VellaDor.Zombie
{
	/// <summary>
	/// One room's state. A new room is locked at level 1 with neutral bonuses; ProfitBonus -1
	/// marks it for ZombieMath.GetRoomProfitBonus to compute when the game loads.
	/// </summary>
	[Serializable]
	public class RoomData : IRoomData
	{
		public RoomData ()
		{
			// A new room has the literal name "Empty" in all four slots, and both ToJson and the
			// flatbuffer save write it unchanged.
			WeaponName = "Empty";
			AbilityName = "Empty";
			LastWeaponName = "Empty";
			LastAbilityName = "Empty";
			FriendIDs = new List<string> ();
			IsFirstTimeUnlocked = true;
			Level = 1;
			// The constructor uses -1 and SetToDefaultValue uses 1, so only a newly built room
			// carries the marker.
			ProfitBonus = -1;
			BluePrint = new BluePrintCollection ();
			SetBonusesToDefault ();
		}

		public string WeaponName { get; set; }
		public string AbilityName { get; set; }
		public string LastWeaponName { get; set; }
		public string LastAbilityName { get; set; }
		public double AtkDmgBonus { get; set; }
		public double AtkSpeedBonus { get; set; }
		public int FacebookFriendNumber { get; set; }
		public List<string> FriendIDs { get; set; }
		public int ID { get; set; }
		public bool IsFirstTimeUnlocked { get; set; }
		public bool AutoCollectProduction { get; set; }
		public bool RateDisplay { get; set; }
		public bool IsUnlocked { get; set; }
		public int Level { get; set; }
		public double LoadingTimeBonus { get; set; }
		public BigDouble ProfitBonus { get; set; }
		public float LevelUpPriceReducePermanent { get; set; }
		public float LevelUpPriceReduceTemp { get; set; }
		public float LevelUpPriceUpgradeBonus { get; set; }
		public int DoubleProfitUpgradeTime { get; set; }
		public BluePrintCollection BluePrint { get; set; }
		public RoomUnlockCondition UnlockCondition { get; set; }
		public RoomInfo Info { get; set; }
		public bool IsGathered { get; set; }
		public double CurrentLoadingTime { get; set; }
		public BigDouble RoomRevenue { get; set; }
		public BigDouble CurrentRoomRevenue { get; set; }
		public double TotalLoadingTime { get; set; }
		public BigDouble NextUpgradePrice { get; set; }
		/// <summary>
		/// Follows the revenue and the loading time; what is assigned is not kept.
		/// </summary>
		public BigDouble RoomRevenuePerSecond {
			// Example: RoomRevenue 600 with TotalLoadingTime 4 gives 150 per second; a loading
			// time of 0 or below gives 0 rather than dividing.
			get { return TotalLoadingTime > 0 ? RoomRevenue / TotalLoadingTime : new BigDouble (0); }
			set { }
		}
		public bool IsAbleToBuildWithBluePrint { get; set; }
		public int NextLevelEffected { get; set; }
		public int PreviousLevelEffected { get; set; }
		public bool ActiveBluePrintEffect { get; set; }

		void SetBonusesToDefault ()
		{
			LoadingTimeBonus = 1;
			AtkDmgBonus = 1;
			AtkSpeedBonus = 1;
			LevelUpPriceReducePermanent = 1;
			LevelUpPriceReduceTemp = 1;
			LevelUpPriceUpgradeBonus = 1;
		}

		/// <summary>
		/// Back to a locked room at level 1 for moving on. The room keeps its ID, settings,
		/// blueprints, whether it was ever built, and the equipped names (the caller moves those).
		/// </summary>
		public void SetToDefaultValue ()
		{
			IsUnlocked = false;
			Level = 1;
			ProfitBonus = 1;
			SetBonusesToDefault ();
			DoubleProfitUpgradeTime = 0;
			AutoCollectProduction = false;
			RateDisplay = false;
			IsGathered = false;
			CurrentLoadingTime = 0;
			RoomRevenue = 0;
			CurrentRoomRevenue = 0;
			RoomRevenuePerSecond = 0;
			NextLevelEffected = 0;
			PreviousLevelEffected = 0;
			ActiveBluePrintEffect = false;
			// Info is null until something sets it, because the constructor leaves it unset; in
			// that case TotalLoadingTime keeps its earlier value, and the per-second rate still
			// divides by that value.
			if (Info != null) {
				TotalLoadingTime = Info.BaseLoadingTime;
			}
		}

		/// <summary>
		/// BigDouble values are written as strings and double values are cast to float, so they
		/// keep only float precision. Info, the unlock condition and the revenue and loading totals
		/// are not written.
		/// </summary>
		public JSONObject ToJson ()
		{
			var result = new JSONObject ();
			result.AddField ("ID", ID);
			result.AddField ("Level", Level);
			result.AddField ("IsUnlocked", IsUnlocked);
			result.AddField ("IsFirstTimeUnlocked", IsFirstTimeUnlocked);
			result.AddField ("IsAbleToBuildWithBluePrint", IsAbleToBuildWithBluePrint);
			result.AddField ("AutoCollectProduction", AutoCollectProduction);
			result.AddField ("RateDisplay", RateDisplay);
			result.AddField ("DoubleProfitUpgradeTime", DoubleProfitUpgradeTime);
			result.AddField ("ProfitBonus", ProfitBonus.ToString ());
			result.AddField ("LoadingTimeBonus", (float)LoadingTimeBonus);
			result.AddField ("LevelUpPriceReducePermanent", LevelUpPriceReducePermanent);
			result.AddField ("LevelUpPriceReduceTemp", LevelUpPriceReduceTemp);
			result.AddField ("LevelUpPriceUpgradeBonus", LevelUpPriceUpgradeBonus);
			result.AddField ("AtkDmgBonus", (float)AtkDmgBonus);
			result.AddField ("AtkSpeedBonus", (float)AtkSpeedBonus);
			result.AddField ("CurrentLoadingTime", (float)CurrentLoadingTime);
			result.AddField ("CurrentRoomRevenue", CurrentRoomRevenue.ToString ());
			result.AddField ("WeaponName", WeaponName);
			result.AddField ("AbilityName", AbilityName);
			result.AddField ("LastWeaponName", LastWeaponName);
			result.AddField ("LastAbilityName", LastAbilityName);
			// Blueprint parts are added in list order, so the JSON keeps the same sequence as
			// BluePrint.Data.
			var blueprints = new JSONObject ();
			foreach (int part in BluePrint.Data) {
				blueprints.Add (part);
			}
			result.AddField ("BluePrint", blueprints);
			return result;
		}
	}
}
