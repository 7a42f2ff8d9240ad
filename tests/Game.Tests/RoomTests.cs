/*
 * Exercises single-room jobs in a started game that has its own data folder and no saved tutorial:
 * building, tapping, timed production, level-ups, unlocking, and time passing while paused.
 * Commands go through GameStart.Run as click, wait, pause and resume lines. Results are read from
 * the room models, the player's gas and the labels' text. Dispose quits, which saves, before the
 * folder is removed.
 */
using System;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Zombie;
using VellaDor.Zombie.Controller;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// The rooms' jobs from a click on the first room (Laundry: 1 s countdown, revenue 1 a cycle, 1 gas a tap,
	/// level price 4 x 1.07^(level+1)) and the second (Kitchen: 120 gas, 2 s countdown, revenue 12).
	/// </summary>
	[Collection ("engine")]
	public sealed class RoomTests : IDisposable
	{
		const string Build0 = "click Room(Clone)[0]/buildFloorState/btnBuildFloor", Tap0 = "click Room(Clone)[0]/roomUI";
		const string LevelUp0 = "click Room(Clone)[0]/btnLevelUp[1]", Build1 = "click Room(Clone)[1]/buildFloorState/btnBuildFloor";

		readonly GameDataDir dir = new GameDataDir ();
		readonly GameStart game;

		public RoomTests ()
		{
			game = new GameStart ();
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		IRoomData Room (int i)
		{
			return game.Rooms [i].model;
		}

		BigDouble Gas {
			get { return game.Player.Detail.gas; }
			set { game.Player.Detail.gas = value; }
		}

		[Fact]
		public void TapOnARoomEarnsGas ()
		{
			game.Run (Build0, Tap0);
			Assert.Equal ((BigDouble)1, Gas);
			Assert.Equal ("1", Text ("GameRoot/PlayerInfoView/lbGas"));
		}

		[Fact]
		public void AutomaticRoomPaysEachFinishedCountdownIntoGas ()
		{
			game.Run (Build0);
			Room (0).AutoCollectProduction = true;
			// 2.5 s on a 1 s countdown finishes two cycles, each paid straight into gas, giving 2.
			game.Run ("wait 2.5");
			Assert.Equal ((BigDouble)2, Gas);
		}

		[Fact]
		public void ManualRoomHoldsOneCountdownUntilATapCollectsIt ()
		{
			// 3 s fills the countdown, but the manual room holds only that one 1 and gas stays 0.
			// The tap then adds the held 1 plus the tap's own 1, making 2.
			game.Run (Build0, "wait 3");
			Assert.Equal ((BigDouble)1, Room (0).CurrentRoomRevenue);
			Assert.Equal ("1", Text ("Room(Clone)[0]/lbGasProduction"));
			Assert.Equal ((BigDouble)0, Gas);
			game.Run (Tap0);
			Assert.Equal ((BigDouble)2, Gas);
			Assert.Equal ((BigDouble)0, Room (0).CurrentRoomRevenue);
		}

		[Fact]
		public void LevelUpSpendsItsPriceAndShowsTheNewLevel ()
		{
			game.Run (Build0);
			Gas = 10;
			BigDouble price = Room (0).NextUpgradePrice;
			// From level 1 the price is 4 × 1.07^2 ≈ 4.58. Afterwards the label shows the next
			// price, 4 × 1.07^3 ≈ 4.90, as 4.9.
			game.Run ("click GameRoot/LevelUpView/btnLevelUp", LevelUp0);
			Assert.Equal (2, Room (0).Level);
			Assert.Equal (10 - Value (price), Value (Gas), 9);
			Assert.Equal ((BigDouble)2, Room (0).RoomRevenue);
			Assert.Equal ("level 2", Text ("Room(Clone)[0]/lbLevelNumber"));
			Assert.Equal ("4.9", Text ("Room(Clone)[0]/lbLevelPrice"));
		}

		[Fact]
		public void UnlockPaysThePriceAndStartsTheRoom ()
		{
			Gas = 200;
			game.Run (Build0, Build1);
			Assert.True (Room (1).IsUnlocked);
			// Room 0 is built at no cost, and Kitchen's 120 comes out of 200, leaving 80.
			Assert.Equal ((BigDouble)80, Gas);
			Assert.Equal ("80", Text ("GameRoot/PlayerInfoView/lbGas"));
			game.Run ("wait 2.5");
			Assert.Equal ("12", Text ("Room(Clone)[1]/lbGasProduction"));
		}

		[Fact]
		public void ResumeCreditsTheRevenueEarnedWhileAway ()
		{
			// After 60 s away the manual room is full: its held revenue equals one cycle, and its
			// countdown stands at its total.
			game.Run (Build0, "pause", "wait 60", "resume");
			Assert.Equal (Room (0).RoomRevenue, Room (0).CurrentRoomRevenue);
			Assert.Equal (Room (0).TotalLoadingTime, Room (0).CurrentLoadingTime);
		}

		[Fact]
		public void OnlyTheNextFloorOffersItsBuildButtonAndABuiltFloorHidesIt ()
		{
			Gas = 10000;
			Assert.False (Shown ("Room(Clone)[1]/buildFloorState/btnBuildFloor"));
			// The second click on the same path hits a now-hidden button and builds nothing. The
			// first floor is free, so gas stays at 10000.
			game.Run (Build0, Build0);
			Assert.False (Shown ("Room(Clone)[0]/buildFloorState/btnBuildFloor"));
			Assert.True (Shown ("Room(Clone)[1]/buildFloorState/btnBuildFloor"));
			Assert.False (Shown ("Room(Clone)[2]/buildFloorState/btnBuildFloor"));
			Assert.Equal ((BigDouble)10000, Gas);
		}

		[Fact]
		public void InfoButtonOpensTheRoomsInformation ()
		{
			game.Run (Build0, "click Room(Clone)[0]/btnInfo");
			Assert.Equal ("Laundry", Text ("GameRoot/RoomInforView/pantry/lbRoomName"));
		}

		[Fact]
		public void TooLittleGasRefusesLevelUpAndUnlock ()
		{
			game.Run (Build0);
			// 3 gas is below both the level price (about 4.58) and Kitchen's 120, so neither click
			// changes anything.
			Gas = 3;
			game.Run (LevelUp0, Build1);
			Assert.Equal (1, Room (0).Level);
			Assert.False (Room (1).IsUnlocked);
			Assert.Equal ((BigDouble)3, Gas);
		}

		[Fact]
		public void LevelPriceGrowsByTheRoomsRateAndLevelTenHalvesTheCountdown ()
		{
			game.Run (Build0);
			Gas = 1000;
			double spent = 0;
			for (int level = 1; level < 10; level++) {
				// Going from level to level + 1 costs 4 × 1.07^(level+1). The float 1.07f is used
				// to match the room's float rate, so the sum agrees to six places.
				spent += 4 * Math.Pow (1.07f, level + 1);
				game.Run (LevelUp0);
			}
			Assert.Equal (1000 - spent, Value (Gas), 6);
			Assert.Equal (4 * Math.Pow (1.07f, 11), Value (Room (0).NextUpgradePrice), 6);
			// Reaching level 10 halves the 1 s countdown, and the next milestone becomes level 25.
			Assert.Equal (0.5, Room (0).TotalLoadingTime);
			Assert.Equal (25, Room (0).NextLevelEffected);
			Assert.Equal ("TID_LEVELUP_10Profit x2", Text ("Room(Clone)[0]/lbLevelBonus"));
		}

		[Fact]
		public void OnlyTenTapsCountInOneSecond ()
		{
			game.Run (Build0);
			for (int i = 0; i < 15; i++) {
				game.Run (Tap0);
			}
			// Fifteen taps with no time between them count as ten. After 0.5 s, a further tap
			// counts again.
			Assert.Equal (10, game.Player.Tap.TotalTapSinceGameStart);
			game.Run ("wait 0.5", Tap0);
			Assert.Equal (11, game.Player.Tap.TotalTapSinceGameStart);
		}

		[Fact]
		public void EnoughTapsRaiseThePlayerLevelAndTheNextThreshold ()
		{
			game.Run (Build0);
			// One tap is made per needed experience point, each spaced 0.1 s apart so that the tap
			// limit drops none of them.
			for (int i = game.Player.Detail.nextLevelExp; i > 0; i--) {
				game.Run (Tap0, "wait 0.1");
			}
			Assert.Equal (2, game.Player.Detail.level);
			Assert.Equal (ZombieMath.NextLevelExp (3, 0), game.Player.Detail.nextLevelExp);
			Assert.Equal ((BigDouble)1, game.Player.Detail.diamond);
		}

		[Fact]
		public void ResumeCreditsAnAutomaticRoomForEveryCycleAway ()
		{
			game.Run (Build0);
			Room (0).AutoCollectProduction = true;
			// Setting the countdown to 0 makes 10 s away at 1 s per cycle credit exactly 10.
			Room (0).CurrentLoadingTime = 0;
			game.Run ("pause", "wait 10", "resume");
			Assert.Equal (10, Value (Room (0).CurrentRoomRevenue), 6);
		}

		[Fact]
		public void PassingTimeFillsAManualRoomOnceAndAnAutomaticRoomEveryCycle ()
		{
			Gas = 120;
			game.Run (Build0, Build1);
			Room (0).AutoCollectProduction = true;
			Room (0).CurrentLoadingTime = 0.5;
			// On the automatic room (revenue 1, 1 s cycle), the dispatched 1 credits 3600 and
			// leaves the countdown at 0.5. The manual Kitchen fills only once, to 12, with a full
			// countdown.
			game.Get<PassingTimeSignal> ().Dispatch (1);
			Assert.Equal ((BigDouble)3600, Room (0).CurrentRoomRevenue);
			Assert.Equal (0.5, Room (0).CurrentLoadingTime, 6);
			Assert.Equal ((BigDouble)12, Room (1).CurrentRoomRevenue);
			Assert.Equal (Room (1).TotalLoadingTime, Room (1).CurrentLoadingTime);
		}
	}
}
