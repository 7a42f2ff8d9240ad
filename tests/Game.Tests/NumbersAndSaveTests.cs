/*
 * Checks number formatting, the round trip of numbers through text, the room price and revenue
 * formulas, and the player save file, all without starting the game.
 */
using System.Collections.Generic;
using UnityEngine;
using Vellador.Flatbuffer;
using Vellador.SaveGame;
using VellaDor.Big;
using VellaDor.Zombie;
using Xunit;

namespace Game.Tests
{
	[Collection ("engine")]
	public class NumbersAndSaveTests
	{
		[Fact]
		public void NumberStringsUseSuffixesAndTruncate ()
		{
			Assert.Equal ("123", new BigDouble (123.456).ConvertToWackyString ());
			Assert.Equal ("1.23K", new BigDouble (1234).ConvertToWackyString ());
			// 1999 gives 1.99K, not 2.00K, because digits past the second decimal are dropped, not
			// rounded. 123.456 likewise shows as 123.
			Assert.Equal ("1.99K", new BigDouble (1999).ConvertToWackyString ());
			Assert.Equal ("22.5M", new BigDouble (2.25e7).ConvertToWackyString ());
			// 9.99e92 is still shown with a suffix, but one step past it, 1.234e93 falls back to E
			// notation.
			Assert.Equal ("999ZZ", new BigDouble (9.99, 92).ConvertToWackyString ());
			Assert.Equal ("1.23E+93", new BigDouble (1.234, 93).ConvertToWackyString ());
			Assert.Equal ("-5K", new BigDouble (-5000).ConvertToWackyString ());
			Assert.Equal ("-1.23K", new BigDouble (-1234).ConvertToWackyString ());
		}

		[Fact]
		public void BigNumbersReadBackFromTheirText ()
		{
			foreach (var value in new[] { new BigDouble (4.28), new BigDouble (-3.5, 40), new BigDouble (7, 300) }) {
				Assert.Equal (value, value.ToString ().ToBigDouble ());
			}
		}

		[Fact]
		public void UpgradePriceGrowsPerLevelAndRevenueWithLevel ()
		{
			var room = new RoomData { Level = 0, ProfitBonus = 1, Info = new RoomInfo { UpgradeStartingPrice = 4, PriceUpgradeIncreasingPerLevel = 1.5f, BaseSellingPrice = 10 } };
			// Level 0 costs 4 × 1.5^1 = 6. Level 2 below costs 4 × 1.5^3 = 13.5, and a permanent
			// reduction of 0.5 halves that to 6.75.
			Assert.Equal (6.0, ZombieMath.RoomNextLevelUpgradePrice (room).numerator, 6);
			room.Level = 2;
			Assert.Equal (new BigDouble (13.5), ZombieMath.RoomNextLevelUpgradePrice (room));
			room.LevelUpPriceReducePermanent = 0.5f;
			Assert.Equal (new BigDouble (6.75), ZombieMath.RoomNextLevelUpgradePrice (room));

			var player = new PlayerData ();
			// With base price 10 at level 2 the revenue is 20. Two double-profit upgrades make it
			// 20 × 2 × 2 = 80.
			Assert.Equal (new BigDouble (20), ZombieMath.RoomRevenue (room, player));
			room.DoubleProfitUpgradeTime = 2;
			Assert.Equal (new BigDouble (80), ZombieMath.RoomRevenue (room, player));
		}

		[Fact]
		public void PlayerDataComesBackWholeFromItsSaveFile ()
		{
			// The save file gets its own GAME_DATA_DIR, deleted when the block ends.
			using (new GameDataDir ()) {
				var player = new PlayerData ();
				player.Detail.gas = new BigDouble (1.5, 42);
				player.Detail.level = 7;
				player.Detail.playerName = "Ann";
				player.Detail.isChangeVer = true;
				player.Detail.checkNewSeason = true;
				player.Detail.totalSeasons = new List<bool> { true, false };
				player.OtherInfo.IsShowedManagerInstruction = true;
				player.Tutorial.FirstTimeOpenChestState = 2;
				player.Bonus.FogAwayTimeRemain = 90;
				string path = Application.persistentDataPath + "/playerdata.flatbuffers";

				// The data is saved through the PlayerSaveData form and read back, so each field
				// checked below must survive that round trip.
				SaveManager.SaveData<PlayerData, PlayerSaveData> (path, player);
				var loaded = SaveManager.LoadData<PlayerData, PlayerSaveData> (path);

				Assert.Equal (player.Detail.gas, loaded.Detail.gas);
				Assert.Equal (7, loaded.Detail.level);
				Assert.Equal ("Ann", loaded.Detail.playerName);
				Assert.True (loaded.Detail.isChangeVer);
				Assert.True (loaded.Detail.checkNewSeason);
				// Lists are compared element by element, so the order true, false must be kept.
				Assert.Equal (new List<bool> { true, false }, loaded.Detail.totalSeasons);
				Assert.True (loaded.OtherInfo.IsShowedManagerInstruction);
				Assert.Equal (2, loaded.Tutorial.FirstTimeOpenChestState);
				Assert.Equal (90, loaded.Bonus.FogAwayTimeRemain);
			}
		}
	}
}
