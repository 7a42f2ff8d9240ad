using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// Reads the shipped sheet data. Each sheet is loaded from Resources once and kept.
	/// </summary>
	public static class ConfigReader
	{
		const string DirectWaveRewardsData = "VellaDor.Database.Google.DirectWaveRewards";

		static readonly Dictionary<string, ScriptableObject> sheets = new Dictionary<string, ScriptableObject> ();

		static T Load<T> (string path) where T : ScriptableObject
		{
			ScriptableObject sheet;
			if (!sheets.TryGetValue (path, out sheet)) {
				sheet = Resources.Load<T> (path);
				sheets [path] = sheet;
			}
			return (T)sheet;
		}

		/// <summary>
		/// The normal battle wave at index i (0 is the first), or null past the last.
		/// </summary>
		public static WaveConfig ReadWaveConfig (int i)
		{
			var rows = Load<BattleWave> (BattlePrefabName.WAVE_CONFIG_DATA).dataArray;
			if (i < 0 || i >= rows.Length) {
				return null;
			}
			return new WaveConfig (rows [i].CHESTTYPE, rows [i].Upgradefactor, rows [i].Subwave1, rows [i].Subwave2, rows [i].Subwave3);
		}

		/// <summary>
		/// The season wave at index i (0 is the first), or null past the last.
		/// </summary>
		public static WaveConfig ReadSeasonWaveConfig (int i)
		{
			var rows = Load<SeasonBattleWave> (BattlePrefabName.SEASON_WAVE_DATA).dataArray;
			if (i < 0 || i >= rows.Length) {
				return null;
			}
			return new WaveConfig (rows [i].CHESTTYPE, rows [i].Upgradefactor, rows [i].Subwave1, rows [i].Subwave2, rows [i].Subwave3);
		}

		public static int TotalWave ()
		{
			return Load<BattleWave> (BattlePrefabName.WAVE_CONFIG_DATA).dataArray.Length;
		}

		public static int ReadSeasonBattleMaxWave ()
		{
			return Load<SeasonBattleWave> (BattlePrefabName.SEASON_WAVE_DATA).dataArray.Length;
		}

		public static VellaDor.Database.Google.Zombie ReadZombieData ()
		{
			return Load<VellaDor.Database.Google.Zombie> (BattlePrefabName.ZOMBIE_CONFIG_DATA);
		}

		public static ActiveAbility ReadActiveAbilityData ()
		{
			return Load<ActiveAbility> (BattlePrefabName.ACTIVE_ABILITY_CONFIG_DATA);
		}

		/// <summary>
		/// The zombie strength multiplier of the player's league (league 1 is the first row).
		/// </summary>
		public static LeagueUpgradeFactorRawData ReadLeagueUpgradeFactorData ()
		{
			int leagueId = ServiceLocator.Get<IPlayerData> ().Detail.leagueId;
			return Load<LeagueUpgradeFactor> (BattlePrefabName.LEAGUE_UPGRADE_FACTOR).dataArray [leagueId - 1];
		}

		public static LeagueInfo ReadLeagueInfoData ()
		{
			return Load<LeagueInfo> (BattlePrefabName.LEAGUE_INFO);
		}

		/// <summary>
		/// The end-of-season rewards of a league in a season; a season without its own rows uses
		/// the league's first row.
		/// </summary>
		public static SeasonBattleRewardRawData ReadSeasonBattleRewardsData (int leagueId, int seasonId)
		{
			var rows = Load<SeasonBattleReward> (BattlePrefabName.DIRECT_WAVE_REWARD).dataArray;
			return rows.FirstOrDefault (e => e.Leagueid == leagueId && e.Seasonid == seasonId) ?? rows.FirstOrDefault (e => e.Leagueid == leagueId);
		}

		/// <summary>
		/// The reward for clearing season wave number wave (1 is the first), or null when it has none.
		/// </summary>
		public static DirectWaveRewardsRawData ReadDirectWaveRewardsData (int wave)
		{
			return Load<DirectWaveRewards> (DirectWaveRewardsData).dataArray.FirstOrDefault (e => e.Wave == wave);
		}

		public static RankTiersReward ReadRankTiersRewardData ()
		{
			return Load<RankTiersReward> (BattlePrefabName.RANK_TIERS_REWARD);
		}

		/// <summary>
		/// Cards needed to go up from each level, by rarity: [rarity][level], level 0 first.
		/// </summary>
		public static Dictionary<RarityType, List<int>> ReadCardLevelData ()
		{
			var rows = Load<CardLevelData> (BattlePrefabName.CARD_LEVEL_CONFIG_DATA).dataArray.OrderBy (e => e.Level);
			var result = new Dictionary<RarityType, List<int>> ();
			result [RarityType.Common] = rows.Select (e => e.Commoncard).ToList ();
			result [RarityType.Rare] = rows.Select (e => e.Rarecard).ToList ();
			result [RarityType.Legendary] = rows.Select (e => e.Legendarycard).ToList ();
			return result;
		}

		public static ChestDataRawData ReadChestData (ChestType chestType)
		{
			return Load<ChestData> (BattlePrefabName.CHEST_CONFIG_DATA).dataArray.First (e => e.CHESTTYPE == chestType);
		}

		public static List<RoomAchievementsRawData> ReadRoomAchievementsData ()
		{
			return Load<RoomAchievements> (BattlePrefabName.ROOM_ACHIEVEMENTS_DATA).dataArray.ToList ();
		}

		public static List<AllRoomAchievementsRawData> ReadAllRoomAchievementsData ()
		{
			return Load<AllRoomAchievements> (BattlePrefabName.All_ROOM_ACHIEVEMENTS_DATA).dataArray.ToList ();
		}
	}
}
