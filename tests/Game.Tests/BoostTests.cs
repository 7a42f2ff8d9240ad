using System;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.UI;
using Xunit;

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

		void Start ()
		{
			game = new GameStart ();
			game.Run ("click Room(Clone)[0]/btnBuildFloor", "wait 1");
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

		static string Text (string path)
		{
			GameObject go = EngineLoop.FindByPath (path);
			return go.GetComponent<tk2dTextMesh> () != null ? go.GetComponent<tk2dTextMesh> ().text : go.GetComponent<TMPro.TMP_Text> ().text;
		}

		static double Value (BigDouble b)
		{
			return b.numerator * Math.Pow (10, b.exponent);
		}

		/// <summary>Spins the open wheel, lands it on the reward, and waits for the end popup.</summary>
		void SpinTo (LuckyRewardType reward)
		{
			game.Run (Spin);
			ServiceLocator.Get<LuckySpinEndMediator> ().rewardType = reward;
			game.Run ("wait 8");
		}

		[Fact]
		public void EachWheelRewardLands ()
		{
			game.Player.Detail.diamond = 100;
			game.Run (Wheel, "click GameRoot/LuckyWheelOverviewView/btnUseSpin");
			SpinTo (LuckyRewardType.TenDiamonds);
			Assert.Equal ("110", Text ("GameRoot/PlayerInfoView/lbDiamond"));
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			Assert.Equal ("100", Text ("GameRoot/PlayerInfoView/lbDiamond"));
			SpinTo (LuckyRewardType.BigTime);
			Assert.True (Value (game.Player.Detail.gas) >= 7200);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.FogAway);
			Assert.Equal (3600, game.Player.Bonus.FogAwayTimeRemain);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.FogAway);
			Assert.InRange (game.Player.Bonus.FogAwayTimeRemain, 7150, 7200);
			game.Run (Awesome, Wheel, "click GameRoot/LuckyWheelOverviewView/btnBuyWithDiamonds");
			SpinTo (LuckyRewardType.TwoLuckySpin);
			Assert.Equal (2, game.Player.Detail.luckySpinRemain);
			game.Run (Awesome);
			SpinTo (LuckyRewardType.SuperCoffeeTime);
			game.Run ("click GameRoot/LuckySpinEndView/CoffeeTimeRewardsActiveButton");
			Assert.Equal (GameState.CoffeTime, State);
			Assert.True (game.Player.Bonus.IsCoffeeTimeActivated);
			game.Run ("wait 21");
			Assert.Equal (GameState.Normal, State);
			game.Run ("click GameRoot/CoffeeTimeFinishPopupView/btnAwesome", Wheel, "click GameRoot/LuckyWheelOverviewView/btnUseSpin");
			SpinTo (LuckyRewardType.OneCommonChest);
			game.Run (Awesome);
			Assert.Equal (GameState.OpenChest, State);
		}
	}
}
