/*
 * Runs the game jobs that talk to a server against a LocalServer bound to a loopback port, with
 * its store file in the test's data folder. Serve sets GAME_SERVER_URL before the server is built,
 * so a game started afterwards reaches it. Push posts other players' scores, and Stored reads what
 * the server wrote. Several tests start the game more than once over the same folder, relying on
 * each quit to save before the next start loads the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.UI;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// The jobs that go through the game's server, each against the stand-in on a free loopback port
	/// (GAME_SERVER_URL), ranked play opened as 29 battle wins and BattleUnlocked would open it.
	/// </summary>
	[Collection ("engine")]
	public class ServerTests
	{
		/// <summary>The stand-in on a free loopback port, or on the given one, with its file in dir.</summary>
		static LocalServer Serve (string dir, double season = 604800, string url = null)
		{
			// Port 0 lets the system choose a free port, and the probe is stopped at once so
			// LocalServer can bind that same port. Passing a url skips this step, which lets a
			// restarted server keep the address that a running game already uses.
			if (url == null) {
				var probe = new TcpListener (IPAddress.Loopback, 0);
				probe.Start ();
				url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
				probe.Stop ();
			}
			// This is set before the server is made, so the next game started reads this address.
			Environment.SetEnvironmentVariable ("GAME_SERVER_URL", url);
			return new LocalServer (url, dir, season, 86400);
		}

		static JObject Stored (string dir)
		{
			return JObject.Parse (File.ReadAllText (Path.Combine (dir, LocalServer.FileName)));
		}

		/// <summary>Another player's push, as their game would send it.</summary>
		static void Push (string id, string name, int score)
		{
			var form = new FormUrlEncodedContent (new Dictionary<string, string> { { "userId", id }, { "userName", name }, { "userScore", score.ToString () } });
			// .Result blocks until the post completes, and EnsureSuccessStatusCode throws on a
			// failed status, so a rejected push fails the test.
			new HttpClient ().PostAsync (Environment.GetEnvironmentVariable ("GAME_SERVER_URL") + "leaderboarddata", form).Result.EnsureSuccessStatusCode ();
		}

		/// <summary>A game past the tutorial with ranked play open: 29 wins, the given stars this season.</summary>
		static GameStart RankedGame (params int[] stars)
		{
			GameStart.SaveTutorialDone ();
			var game = new GameStart ();
			game.Player.Detail.playerName = "Ann";
			game.Player.Detail.totalOfWinningBattle = 29;
			game.Player.Detail.seasonWaveStar = stars.ToList ();
			// BattleUnlocked is dispatched after the 29 wins are set. Two frames then pass before
			// the battle button is clicked.
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (GameEvent.BattleUnlocked);
			game.Run ("frames 2", "click GameRoot/BattleButtonView/btnBattle", "wait 1");
			return game;
		}

		[Fact]
		public void RankingListsThePushedPlayersWithThePlayersOwnRank ()
		{
			using (var dir = new GameDataDir ())
			using (Serve (dir.Path)) {
				Push ("bob", "Bob", 7);
				Push ("cid", "Cid", 1);
				using (var game = RankedGame (3, 2)) {
					Assert.Equal ("Showdown 1", Text ("GameRoot/BattleModePopupView/lblShowDown"));
					// The default season of 604800 s is seven days. Depending on the seconds
					// already gone, the label shows 7D 0H or 6D 23H.
					Assert.Matches ("^(7D 0H|6D 23H)$", Text ("GameRoot/BattleModePopupView/txtTime"));
					game.Run ("click GameRoot/BattleModePopupView/btnRankBattle", "wait 1");
					Assert.Equal ("Showdown", Text ("GameRoot/SeasonBattlePopupView/txtHeader"));
					Assert.Equal ("1", Text ("GameRoot/SeasonBattlePopupView/waveListScrollView/contentContainer/waveElementPrefab(Clone)[5]/waveText"));
					game.Run ("click GameRoot/SeasonBattlePopupView/btnSeasonRank", "wait 1");
					const string Row = "GameRoot/RankingTiersPopupView/rankingCollection/contentContainer/cellRankingElement(Clone)";
					// The path with no index, then [1] and [2], picks the first three rows. Ann's
					// score is her stars, 3 + 2 = 5, which places her second, between Bob's 7 and
					// Cid's 1.
					Assert.Equal ("1 Bob 7, 2 Ann 5, 3 Cid 1", string.Join (", ", new[] { "", "[1]", "[2]" }
						.Select (i => Text (Row + i + "/txtRank") + " " + Text (Row + i + "/txtName") + " " + Text (Row + i + "/txtScore"))));
					Assert.Equal ("2", Text ("GameRoot/RankingTiersPopupView/yourRank"));
				}
			}
		}

		[Fact]
		public void TheTwentyNinthNormalWinOpensRankedPlayWhoseBattleEarnsStars ()
		{
			using (var dir = new GameDataDir ())
			using (Serve (dir.Path)) {
				GameStart.SaveTutorialDone ();
				// The first start builds four rooms, equips two cards at level 5 and sets 28 wins.
				// Its quit saves all of this for the next start over the same folder.
				using (var first = new GameStart ()) {
					first.Player.Detail.gas = 100000;
					for (int i = 0; i < 4; i++) {
						first.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor");
					}
					first.Player.Detail.totalOfWinningBattle = 28;
					first.Player.Tutorial.IsShowFirstTimeOpenChest = true;
					foreach (var (card, room) in new[] { ("SeedsSpitter", 1), ("AlarmClock", 2) }) {
						first.Get<EquipWeaponAndAbilitySignal> ().Dispatch (card, room);
						first.Get<IWeaponAndAbilityCollection> ().FindByName (card).Level = 5;
					}
				}
				using (var game = new GameStart ()) {
					game.Run ("click GameRoot/BattleButtonView/btnBattle", "click GameRoot/BattleModePopupView/btnNormalBattle", "frames 60",
						"click GameRoot/BattleReadyPopupView/btnBattle", "wait 60");
					// Winning the normal battle within 60 s brings the win count to 29.
					Assert.Equal (29, game.Player.Detail.totalOfWinningBattle);
				}
				using (var game = new GameStart ()) {
					game.Run ("click GameRoot/BattleButtonView/btnBattle", "wait 1");
					Assert.Equal ("Showdown 1", Text ("GameRoot/BattleModePopupView/lblShowDown"));
					game.Run ("click GameRoot/BattleModePopupView/btnRankBattle", "wait 1", "click GameRoot/SeasonBattlePopupView/btnBattle", "wait 30");
					// The third start finds ranked play open, and a ranked battle earns stars.
					Assert.NotEqual (0, game.Player.Detail.totalStar);
				}
			}
		}

		[Theory]
		[InlineData (3, 2, "SeasonUpRankRewardPopupView")]
		[InlineData (1, 1, "SeasonRankPopupRewardView")]
		public void SeasonEndPaysTheRankRewardAndMovesTheLeague (int stars, int league, string popup)
		{
			using (var dir = new GameDataDir ()) {
				// The server is kept outside a using block so it can be stopped partway through
				// the test while the game keeps running.
				var season = Serve (dir.Path, 3600);
				Push ("bob", "Bob", 4);
				// With 3 stars Ann's total is 3 + 2 = 5, which beats Bob's 4, and her league
				// becomes 2. With 1 star her total is 3, under Bob, and the league is 1. Either
				// reward popup pays 100 diamonds.
				using (var game = RankedGame (stars, 2)) {
					game.Run ("click GameRoot/BattleModePopupView/btnRankBattle", "wait 1");
					season.Dispose ();
					// The same store restarted with a season that has already run out: the off-season.
					using (Serve (dir.Path, 0.001, Environment.GetEnvironmentVariable ("GAME_SERVER_URL"))) {
						game.Run ("click GameRoot/SeasonBattlePopupView/btnBack", "wait 1.5");
						// Diamonds are read after the season has ended but before the reward is
						// collected.
						BigDouble diamonds = game.Player.Detail.diamond;
						game.Run ("click GameRoot/BattleModePopupView/btnCollect", "wait 1", "click GameRoot/" + popup + "/btnCollect", "wait 1");
						Assert.Equal (league, game.Player.Detail.leagueId);
						Assert.Equal (diamonds + 100, game.Player.Detail.diamond);
						Assert.Equal ((diamonds + 100).ConvertToWackyString (2), Text ("GameRoot/PlayerInfoView/lbDiamond"));
					}
				}
			}
		}

		[Fact]
		public void SyncCarriesGasAndRoomsToAnotherDataDir ()
		{
			using (var first = new GameDataDir ())
			using (Serve (first.Path)) {
				BigDouble gas;
				GameStart.SaveTutorialDone ();
				using (var game = new GameStart ()) {
					game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "click Room(Clone)[0]/roomUI");
					gas = game.Player.Detail.gas;
					// Keeping the local side writes this progress into the server's store file in
					// the first folder.
					Sync (game, "btnLocalData");
				}
				// The first Progress entry's Detail.gas numerator must equal the gas held at sync
				// time.
				Assert.Equal ((double)gas.numerator, (double)Stored (first.Path) ["Progress"].First.First ["Detail"] ["gas"] ["numerator"]);
				// A second folder replaces GAME_DATA_DIR, so the game started next has no built
				// room.
				using (new GameDataDir ()) {
					GameStart.SaveTutorialDone ();
					using (var game = new GameStart ()) {
						Assert.False (game.Rooms [0].model.IsUnlocked);
						Sync (game, "btnCloudData");
						// The cloud side's label ends with the stored gas in two-decimal short
						// form.
						Assert.EndsWith ("\n" + gas.ConvertToWackyString (2), game.Root.transform.Find ("ProgressSyncPopupView/lbCloudData").GetComponent<tk2dTextMesh> ().text);
					}
					// A new start over the second folder loads the progress taken from the cloud.
					using (var game = new GameStart ()) {
						Assert.True (game.Rooms [0].model.IsUnlocked);
						Assert.Equal (gas, game.Player.Detail.gas);
					}
				}
			}
		}

		/// <summary>The shop's settings: sync, then keep one side's data and confirm.</summary>
		static void Sync (GameStart game, string side)
		{
			// The shop is opened through the popup controller, and two frames let it appear before
			// its sync button is clicked.
			ServiceLocator.Get<PopupController> ().Open (GamePopup.Shop);
			game.Run ("frames 2", "click GameRoot/UIShopView/btnSync", "wait 1", "click GameRoot/ProgressSyncPopupView/" + side, "wait 1",
				"click GameRoot/ProgressSyncConfirmPopupView/btnYes", "wait 1");
		}

		[Fact]
		public void SpendingDiamondsSendsAnActionLogEntry ()
		{
			using (var dir = new GameDataDir ())
			using (Serve (dir.Path)) {
				GameStart.SaveTutorialDone ();
				using (var game = new GameStart ()) {
					game.Player.Detail.diamond = 1000;
					game.Player.Detail.luckySpinRemain = 0;
					ServiceLocator.Get<PopupController> ().Open (GamePopup.LuckSpinOverview);
					// Three diamond spends happen in order: a lucky wheel spin, a rare chest from
					// the shop, then the after-battle bonus spin. The store's Actions list keeps
					// that order.
					game.Run ("frames 2", "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds", "wait 5", "click GameRoot/CloseButtonView/closeItem",
						"click GameRoot/UIHUDBottomButtonView/btnShop", "click GameRoot/UIShopView/chestShop/Rare chest/btnBuyItem", "wait 5");
					game.Get<IPopupController> ().Open (GamePopup.BattleBonusGift);
					game.Run ("click GameRoot/BattleBonusGiftPopupView/btnDoSpin", "wait 4", "click GameRoot/BattleBonusGiftPopupView/btnDoSpin", "wait 5");
					var entries = Stored (dir.Path) ["Actions"];
					Assert.Equal (LogActionService.LUCKY_WHEEL_DES, (string)entries [0] ["eventDescription"]);
					Assert.Equal (game.Player.OtherInfo.PlayerID, (string)entries [0] ["userID"]);
					Assert.Equal (LogActionService.RARE_CHEST, (string)entries [1] ["eventType"]);
					Assert.Equal (LogActionService.LUCKY_WHEEL_AFTER_BATTLE_DES, (string)entries [2] ["eventDescription"]);
				}
			}
		}

		[Fact]
		public void InviteIsAnsweredAtOnceWithNoNewFriend ()
		{
			using (new GameDataDir ()) {
				GameStart.SaveTutorialDone ();
				using (var game = new GameStart ()) {
					List<string> answered = null;
					// The listener records the list the signal hands back, so an empty list shows
					// that the invite was answered with nobody added.
					game.Get<AddFacebookFriendFinishedSignal> ().AddListener (friends => answered = friends);
					game.Run ("click GameRoot/AddFriendView/btnAddFriend");
					Assert.Empty (answered);
					Assert.Equal (0, game.Player.Detail.totalFriends);
					Assert.True (ServiceLocator.Get<AddFriendView> ().IsEnable);
				}
			}
		}
	}
}
