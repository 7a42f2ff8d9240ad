/*
 * Checks the timed boosts through their buttons. Each test starts from a save with the Laundry
 * built and collecting by itself. Start makes a fresh GameStart on the saved data, so Dispose
 * followed by Start models quitting and reopening. Boost lengths are read from Player.Bonus,
 * revenue from the Laundry's model, and results from the finish popups' labels.
 */
using System;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.UI;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// The lucky wheel's rewards and the ad boosts (coffee time, fog away, daily double) through their
	/// buttons and the ad stand-in, with Laundry built and collecting by itself (1 gas a second).
	/// </summary>
	[Collection ("engine")]
	public sealed class BoostTests : IDisposable
	{
		const string Wheel = "click GameRoot/UIButtonLuckyWheelView/btnLucky", Spin = "click GameRoot/LuckySpinStartView/btnUseSpin";
		const string Awesome = "click GameRoot/LuckySpinEndView/btnAwesome";

		readonly GameDataDir dir = new GameDataDir ();
		GameStart game;

		public BoostTests ()
		{
			GameStart.SaveTutorialDone ();
			Start ();
		}

		/// <summary>
		/// Called by the constructor and again after each Dispose; the build is followed by a
		/// second of play.
		/// </summary>
		void Start ()
		{
			game = new GameStart ();
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "wait 1");
			// Set on every start, after the build, so the Laundry collects without taps.
			Room.AutoCollectProduction = true;
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		IRoomData Room {
			get { return game.Rooms [0].model; }
		}

		GameState State {
			get { return game.Get<IGlobalGameState> ().currentState; }
		}

		/// <summary>Spins the open wheel, lands it on the reward, and waits for the end popup.</summary>
		void SpinTo (LuckyRewardType reward)
		{
			// rewardType is overwritten after the spin starts and before the 8 s wait, so the end
			// popup grants the reward the test names.
			game.Run (Spin);
			ServiceLocator.Get<LuckySpinEndMediator> ().rewardType = reward;
			game.Run ("wait 8");
		}

		[Fact]
		public void EachWheelRewardLands ()
		{
			// Starting from 100 diamonds, the free spin's ten diamonds make 110, and each spin
			// bought afterwards costs 10.
			game.Player.Detail.diamond = 100;
			game.Run (Wheel, "click GameRoot/LuckyWheelOverviewView/btnUseSpin");
			SpinTo (LuckyRewardType.TenDiamonds);
			Assert.Equal ("110", Text ("GameRoot/PlayerInfoView/lbDiamond"));
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			Assert.Equal ("100", Text ("GameRoot/PlayerInfoView/lbDiamond"));
			SpinTo (LuckyRewardType.BigTime);
			// At least 7200 gas is two hours of the Laundry's 1 gas a second.
			Assert.True (Value (game.Player.Detail.gas) >= 7200);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.FogAway);
			Assert.Equal (3600, game.Player.Bonus.FogAwayTimeRemain);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.FogAway);
			// A second fog adds its 3600 s to what is left of the first, less the seconds spent
			// spinning, hence 7150 to 7200.
			Assert.InRange (game.Player.Bonus.FogAwayTimeRemain, 7150, 7200);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.TwoLuckySpin);
			Assert.Equal (2, game.Player.Detail.luckySpinRemain);
			game.Run (Awesome);
			SpinTo (LuckyRewardType.SuperCoffeeTime);
			game.Run ("click GameRoot/LuckySpinEndView/CoffeeTimeRewardsActiveButton");
			Assert.Equal (GameState.CoffeTime, State);
			Assert.True (game.Player.Bonus.IsCoffeeTimeActivated);
			// Within 21 s the coffee time ends and the state returns to Normal.
			game.Run ("wait 21");
			Assert.Equal (GameState.Normal, State);
			game.Run ("click GameRoot/CoffeeTimeFinishPopupView/btnAwesome", Wheel, "click GameRoot/LuckyWheelOverviewView/btnUseSpin");
			SpinTo (LuckyRewardType.OneCommonChest);
			game.Run (Awesome);
			Assert.Equal (GameState.OpenChest, State);
		}

		[Fact]
		public void CoffeeTimeFromItsButtonRunsAndEndsWithItsPopup ()
		{
			BigDouble revenue = Room.RoomRevenue;
			game.Run ("click GameRoot/CoffeeTimeView/btnCoffeeTime", "click GameRoot/CoffeeTimeStartPopupView/btnWatchAd");
			// Coffee time doubles the room's revenue while it runs.
			Assert.Equal (revenue * 2, Room.RoomRevenue);
			game.Run ("wait 21");
			Assert.False (game.Player.Bonus.IsCoffeeTimeActivated);
			Assert.True (EngineLoop.FindByPath ("GameRoot/CoffeeTimeFinishPopupView").activeSelf);
			Assert.Equal ("80", Text ("GameRoot/CoffeeTimeFinishPopupView/lbGasProduced"));
			Assert.Equal (revenue, Room.RoomRevenue);
			Assert.Equal (GameState.Normal, State);
		}

		[Fact]
		public void CoffeeTimeCutByAQuitRunsOutAfterTheRestartAndItsButtonOpensAfterItsCooldown ()
		{
			BigDouble revenue = Room.RoomRevenue;
			// Five seconds pass before the quit. After the restart the boost is still on and still
			// doubling, and 16 more seconds run it out.
			game.Run ("click GameRoot/CoffeeTimeView/btnCoffeeTime", "click GameRoot/CoffeeTimeStartPopupView/btnWatchAd", "wait 5");
			game.Dispose ();
			Start ();
			Assert.True (game.Player.Bonus.IsCoffeeTimeActivated);
			Assert.Equal (revenue * 2, Room.RoomRevenue);
			game.Run ("wait 16");
			Assert.False (game.Player.Bonus.IsCoffeeTimeActivated);
			Assert.True (Shown ("GameRoot/CoffeeTimeFinishPopupView"));
			Assert.Equal (revenue, Room.RoomRevenue);
			game.Run ("click GameRoot/CoffeeTimeFinishPopupView/btnAwesome", "wait 1", "click GameRoot/CoffeeTimeView/btnCoffeeTime");
			// Right after the finish, the button opens nothing. The pause, the 7200 s wait and the
			// resume let its cooldown pass, and then it opens the start popup.
			Assert.False (Shown ("GameRoot/CoffeeTimeStartPopupView"));
			game.Run ("pause", "wait 7200", "resume", "wait 1", "click GameRoot/CoffeeTimeView/btnCoffeeTime");
			Assert.True (Shown ("GameRoot/CoffeeTimeStartPopupView"));
		}

		[Fact]
		public void FogAwayFromItsButtonDoublesProfitUntilItsEnd ()
		{
			BigDouble revenue = Room.RoomRevenue;
			game.Run ("click GameRoot/FogAwayView/btnFogAway", "click GameRoot/FogAwayStartPopupView/btnWatchAd");
			// Fog away runs 14400 s, four hours.
			Assert.Equal (14400, game.Player.Bonus.FogAwayTimeRemain);
			Assert.Equal (revenue * 2, Room.RoomRevenue);
			// Cut to 3 s so it ends within the 4 s wait; 3 s at double the 1 gas a second gives
			// the 6 reported.
			game.Player.Bonus.FogAwayTimeRemain = 3;
			game.Run ("wait 4");
			Assert.False (game.Player.Bonus.IsApplyFogAway);
			Assert.Equal (revenue, Room.RoomRevenue);
			Assert.True (EngineLoop.FindByPath ("GameRoot/FogAwayFinishPopupView").activeSelf);
			Assert.Equal ("6", Text ("GameRoot/FogAwayFinishPopupView/lbGasProduced"));
			Assert.Equal (GameState.Normal, State);
		}

		[Fact]
		public void FogAwayRunningOutWhileAwayStillFillsAManualRoom ()
		{
			game.Player.Detail.gas = 1e6;
			game.Run ("click Room(Clone)[1]/buildFloorState/btnBuildFloor", "click Room(Clone)[2]/buildFloorState/btnBuildFloor");
			game.Run ("click GameRoot/FogAwayView/btnFogAway", "click GameRoot/FogAwayStartPopupView/btnWatchAd");
			// Gym fills in 4 s; the fog's last 2 s alone don't fill it, the 10 s away do.
			IRoomData gym = game.Rooms [2].model;
			game.Player.Bonus.FogAwayTimeRemain = 2;
			gym.CurrentLoadingTime = 0;
			// The 10 s pass while paused, so the fill comes from the time away.
			game.Run ("pause", "wait 10", "resume");
			Assert.Equal (gym.RoomRevenue, gym.CurrentRoomRevenue);
			Assert.Equal (gym.TotalLoadingTime, gym.CurrentLoadingTime);
		}

		[Fact]
		public void PaydayFromItsButtonPaysAnHourWithItsFinishPopup ()
		{
			game.Run ("click GameRoot/UIHUDBottomButtonView/btnPayday", "click GameRoot/PaydayPopupStartView/btnWatchAd");
			Assert.True (Shown ("GameRoot/PaydayPopupFinishView"));
			// An hour at 1 gas a second is 3600, printed as 3.6K.
			Assert.Equal ("3.6K", Text ("GameRoot/PaydayPopupFinishView/lbGasProduced"));
		}

		[Fact]
		public void ASkippedAdGrantsNothing ()
		{
			// skipad makes the next ad end skipped: no fog away, no ad counted, and the state
			// stays Normal. The next watch then grants the boost.
			game.Run ("skipad", "click GameRoot/FogAwayView/btnFogAway", "click GameRoot/FogAwayStartPopupView/btnWatchAd");
			Assert.False (game.Player.Bonus.IsApplyFogAway);
			Assert.Equal (0, game.Player.OtherInfo.WatchingAdsTimes);
			Assert.Equal (GameState.Normal, State);
			game.Run ("click GameRoot/FogAwayView/btnFogAway", "click GameRoot/FogAwayStartPopupView/btnWatchAd");
			Assert.True (game.Player.Bonus.IsApplyFogAway);
		}

		[Fact]
		public void DailyDoubleIsOfferedOnceADay ()
		{
			const string Offer = "GameRoot/CommingBackPopupView/lbCollectNow";
			// A player whose last daily double was on an earlier day.
			game.Player.OtherInfo.LastTimeUseDailyDouble = 0;
			// The restart makes the come-back check run against that earlier day.
			game.Dispose ();
			Start ();
			// Collection is off and revenue is held at 20000, so there is gas waiting to be
			// doubled.
			Room.AutoCollectProduction = false;
			Room.CurrentRoomRevenue = 20000;
			game.Run ("wait 3");
			Assert.Equal ("TID_BT_DAILYDOUBLE_1", Text (Offer));
			BigDouble held = Room.CurrentRoomRevenue;
			game.Run ("click GameRoot/CommingBackPopupView/btnCollectNow");
			// Collecting now doubles the held revenue.
			Assert.Equal (held * 2, Room.CurrentRoomRevenue);
			// The day's daily reward stays to be claimed.
			Assert.Equal (0, game.Player.Detail.lastTimeGetDailyReward);
			game.Dispose ();
			Start ();
			Room.AutoCollectProduction = false;
			Room.CurrentRoomRevenue = 20000;
			game.Run ("wait 3");
			// A second restart on the same day shows the _2 key instead of the _1 offer.
			Assert.Equal ("TID_BT_DAILYDOUBLE_2", Text (Offer));
		}
	}
}
