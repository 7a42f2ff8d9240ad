/*
 * Tests the shop in a started game whose tutorial is saved as finished and whose first room,
 * Laundry, is built at start. Clicks are built from paths. Buy finds the active item tile by its
 * description and returns a click on its buy button. BuildRooms builds further rooms, refilling
 * gas before each one, and Output captures what run lines print. One test replaces the game field,
 * so Dispose quits whichever game is current before the folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// The shop after the tutorial, opened from the HUD, with Laundry built (revenue 1 a cycle).
	/// </summary>
	[Collection ("engine")]
	public sealed class ShopTests : IDisposable
	{
		const string OpenShop = "click GameRoot/UIHUDBottomButtonView/btnShop";

		readonly GameDataDir dir = new GameDataDir ();
		/// <summary>
		/// The field is not readonly because one test quits this game and starts another over the
		/// same folder.
		/// </summary>
		GameStart game;

		public ShopTests ()
		{
			GameStart.SaveTutorialDone ();
			game = new GameStart ();
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor");
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		IPlayerData Player {
			get { return game.Player; }
		}

		IRoomData Laundry {
			get { return game.Rooms [0].model; }
		}

		static GameObject Shop {
			get { return EngineLoop.FindByPath ("GameRoot/UIShopView"); }
		}

		// The click on the buy button of the open shop's tile that shows the item.
		static string Buy (string description)
		{
			// First throws when no active tile shows the description, which fails the test instead
			// of clicking nothing.
			var tile = Shop.GetComponentsInChildren<UIItemElementView> ().First (t => t.gameObject.activeInHierarchy && t.itemData.Description == description);
			return "click " + EngineLoop.PathOf (tile.btnBuyItem.transform);
		}

		// Builds the rooms up to the count past the chest tutorial (the fourth room opens battle instead)
		// and closes what the last one opened.
		void BuildRooms (int count)
		{
			Player.Tutorial.IsShowFirstTimeBattleStep = true;
			// The loop starts at 1 because room 0 is built in the constructor. Gas is refilled on
			// each pass so every build is paid.
			for (int i = 1; i < count; i++) {
				Player.Detail.gas = 1e12;
				game.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor");
			}
			game.Run ("click GameRoot/CloseButtonView/closeItem");
		}

		// What the lines print.
		string Output (params string[] lines)
		{
			TextWriter console = Console.Out;
			var output = new StringWriter ();
			Console.SetOut (output);
			// Console.Out is restored in the finally block, so a line that throws does not leave
			// later output going to this writer.
			try {
				game.Run (lines);
			} finally {
				Console.SetOut (console);
			}
			return output.ToString ();
		}

		[Fact]
		public void HudButtonOpensTheShopAndAProfitItemTriplesLaundrysRevenue ()
		{
			Player.Detail.gas = 6000;
			game.Run (OpenShop, "frames 5");
			Assert.NotNull (Shop);
			BigDouble revenue = Laundry.RoomRevenue;
			game.Run (Buy ("Laundry profit x3"));
			// 6000 minus the item's cost leaves 1000, so the item costs 5000, and Laundry's
			// revenue is tripled.
			Assert.Equal ((BigDouble)1000, Player.Detail.gas);
			Assert.Equal (revenue * 3, Laundry.RoomRevenue);
			Assert.NotNull (Shop);
		}

		[Fact]
		public void TooLittleGasRefusesTheItem ()
		{
			Player.Detail.gas = 2000;
			game.Run (OpenShop);
			// 2000 is below that cost, so gas is untouched and 2 is absent from the bought IDs.
			game.Run (Buy ("Laundry profit x3"));
			Assert.Equal ((BigDouble)2000, Player.Detail.gas);
			Assert.DoesNotContain (2, Player.Detail.boughtItemIDCollection);
		}

		[Fact]
		public void ManagerMakesLaundryCollectByItself ()
		{
			Player.Detail.gas = 1000;
			game.Run (OpenShop);
			game.Run (Buy ("Laundry manager"), "wait 3.5");
			Assert.True (Laundry.AutoCollectProduction);
			// The 1000 gas is spent on the manager. The 3 gas left are three 1 s cycles collected
			// automatically within 3.5 s.
			Assert.Equal ((BigDouble)3, Player.Detail.gas);
		}

		[Fact]
		public void SurvivorItemsListCheapestFirstAndOneTakesSurvivorsAndAddsItsValueToTheBonus ()
		{
			Player.Detail.survivor = 1000;
			float bonus = Player.Bonus.SurvivorProfitBonus;
			game.Run (OpenShop);
			var prices = Shop.GetComponentsInChildren<UIItemElementView> ().Where (t => t.itemData.paymentType == PaymentType.Survivor).Select (t => Value (t.itemData.BigPrice)).ToList ();
			// The prices of survivor-paid tiles, in shop order, must already be ascending.
			Assert.Equal (prices.OrderBy (p => p), prices);
			game.Run (Buy ("Each survivor gives 10% more"));
			// The 10% item costs 100 survivors (1000 down to 900) and adds 0.1 to the bonus.
			Assert.Equal ((BigDouble)900, Player.Detail.survivor);
			Assert.Equal (bonus + 0.1f, Player.Bonus.SurvivorProfitBonus, 5);
		}

		[Fact]
		public void QuickBuyWithNineRoomsBuysTheirManagersAndBonusesForOneCharge ()
		{
			BuildRooms (9);
			var charges = new List<BigDouble> ();
			// Only negative gas changes are kept, so a single entry proves there was one charge
			// for the whole quick buy.
			game.Get<ChangeGasSignal> ().AddListener ((gas, _) => {
				if (gas < 0)
					charges.Add (gas);
			});
			game.Run (OpenShop, "click GameRoot/UIShopView/gasQuickBuy/btnGasQuickBuy");
			var bought = game.Get<TotalItemData> ().GasOrginalItemCollection.FindAll (item => Player.Detail.boughtItemIDCollection.Contains (item.ID));
			BigDouble paid = 0;
			// The prices of all 26 bought gas items add up to that one charge, and each of the
			// nine rooms then collects by itself.
			bought.ForEach (item => paid = paid + item.BigPrice);
			Assert.Equal (26, bought.Count);
			Assert.Equal (-paid, Assert.Single (charges));
			Assert.All (game.Rooms.Take (9), room => Assert.True (room.model.AutoCollectProduction));
		}

		[Fact]
		public void BuyingTheGaragesManagerShowsTheWorkshopManagerStory ()
		{
			BuildRooms (7);
			game.Run (OpenShop);
			// The shop shows ten tiles, cheapest first: the cheaper items go before the manager shows.
			for (int i = 0; i < 20 && !Shop.GetComponentsInChildren<UIItemElementView> ().Any (t => t.gameObject.activeInHierarchy && t.itemData.Description == "Garage manager"); i++) {
				var cheapest = Shop.GetComponentsInChildren<UIItemElementView> ().Where (t => t.gameObject.activeInHierarchy && t.itemData.paymentType == PaymentType.Gas).OrderBy (t => Value (t.itemData.BigPrice)).First ();
				game.Run ("click " + EngineLoop.PathOf (cheapest.btnBuyItem.transform));
			}
			game.Run (Buy ("Garage manager"), "click GameRoot/CloseButtonView/closeItem", "frames 2");
			Assert.Equal ("TID_STORY_WORKSHOP_MANAGER_1", Text ("GameRoot/GameStory/lbConversation"));
		}

		[Fact]
		public void TheGymsManagerAndTheSixthFloorShowTheirStoriesOnce ()
		{
			const string Story = "GameRoot/GameStory/lbConversation", Next = "click GameRoot/GameStory/btnNext";
			BuildRooms (3);
			game.Run (OpenShop);
			game.Run (Buy ("Gym manager"));
			// The story stays empty while the shop is open and shows once the shop is closed.
			Assert.Empty (Text (Story));
			game.Run ("click GameRoot/CloseButtonView/closeItem", "frames 2");
			Assert.Equal ("TID_STORY_MANAGER_1", Text (Story));
			Player.Detail.gas = 1e12;
			// Building rooms 3, 4 and 5 makes six floors, which brings up the moving-on story.
			game.Run (Next, "click Room(Clone)[3]/buildFloorState/btnBuildFloor", "click Room(Clone)[4]/buildFloorState/btnBuildFloor", "click Room(Clone)[5]/buildFloorState/btnBuildFloor", "frames 2");
			Assert.Equal ("TID_STORY_MOVING_ON_1", Text (Story));
			game.Run (Next);
			game.Dispose ();
			// A new start over the same folder shows no story, so both stories were saved as
			// already shown.
			game = new GameStart ();
			game.Run ("frames 5");
			Assert.Empty (Text (Story));
		}

		[Fact]
		public void FreeCommonChestTileOpensACommonChestAndStartsItsCooldown ()
		{
			Player.Detail.diamond = 100;
			game.Run (OpenShop, "click GameRoot/UIShopView/chestShop/Common chest/btnBuyItem");
			Assert.Equal (1, Player.Detail.totalCommonChestOpened);
			// The free chest leaves diamonds at 100. The tile then shows a price of 50 and an
			// 08:00:00 cooldown.
			Assert.Equal ((BigDouble)100, Player.Detail.diamond);
			Assert.Equal ("50", Text ("GameRoot/UIShopView/chestShop/Common chest/lbPrice"));
			Assert.Equal ("08:00:00", Text ("GameRoot/UIShopView/chestShop/Common chest/freeChestCoolDown/lbFreeChestCoolDown"));
		}

		[Fact]
		public void DiamondSalePackGrantsItsCardsShowsTheRewardAndCloses ()
		{
			// Slot 2 holds the small common weapon pack (80 diamonds, 10 cards) until far ahead.
			Player.Detail.totalOfWinningBattle = 1;
			Player.Detail.diamond = 100;
			Player.OtherInfo.variableShopSlot2Type = (int)TypeOfPack.SmallCommonSpecific;
			Player.OtherInfo.variableShopLastDateRefreshSlot2 = 1e9;
			Player.OtherInfo.slot2WeaponName = "SeedsSpitter";
			var weapon = game.Get<IWeaponAndAbilityCollection> ().weaponCollection.data.Find (w => w.Name == "SeedsSpitter");
			int cards = weapon.Cards;
			game.Run ("click GameRoot/VariableShopOfferButtonView/btnVariableShop", "click GameRoot/SaleOffPopUpView/btnSlot[1]", "click GameRoot/SaleOffPopUpView/btnBuy", "wait 1");
			// 80 diamonds come out of 100, and the pack's 10 cards are added to SeedsSpitter.
			Assert.Equal (20, Value (Player.Detail.diamond), 6);
			Assert.Equal (cards + 10, weapon.Cards);
			Assert.Equal (1, Player.OtherInfo.slot2BoughtTime);
			Assert.Equal ("SeedsSpitter", Text ("GameRoot/VariableShopOfferRewardView/cardAnim/chestRewardItemView/lbName"));
			game.Run ("wait 2", "click GameRoot/VariableShopOfferRewardView/btnFadeScreen", "wait 1");
			Assert.Null (EngineLoop.FindByPath ("GameRoot/VariableShopOfferRewardView/fadeScreen"));
		}

		[Fact]
		public void CashPacksAreAnsweredUnpaid ()
		{
			// Slot 1 holds the starter pack, sold for money.
			Player.Detail.totalOfWinningBattle = 1;
			Player.OtherInfo.variableShopSlot1Type = (int)TypeOfPack.StarterPack;
			// Slot 1's last refresh is set to half a day before now, counted in days from tick
			// zero.
			Player.OtherInfo.variableShopLastDateRefreshSlot1 = TimeSpan.FromTicks (AlleyDateTime.UtcNowTicks ()).TotalDays - 0.5;
			string output = Output ("click GameRoot/VariableShopOfferButtonView/btnVariableShop", "click GameRoot/SaleOffPopUpView/btnSlot[0]", "click GameRoot/SaleOffPopUpView/btnBuy", "wait 2");
			// The price text shows 0.99, yet no purchase is counted and no chest or diamonds are
			// granted. The in-app template's button is also found when clicked.
			Assert.Contains ("[GameRoot/SaleOffPopUpView/priceText] 0.99", output);
			Assert.Equal (0, Player.OtherInfo.slot1BoughtTime);
			Assert.Equal (0, Player.OtherInfo.totalNormalChestNotOpened);
			Assert.Equal (0, Player.Detail.totalCommonChestOpened);
			Assert.DoesNotContain ("no button", Output ("click GameRoot/UIPopupPanelView/iapContent/Content/IAPTemplate(Clone)/btnItem"));
			Assert.Equal ((BigDouble)0, Player.Detail.diamond);
		}

		[Fact]
		public void SettingsTabOpensAndPauseAndResumeRunClean ()
		{
			game.Run (OpenShop);
			// toggleBtns1 opens the settings tab. Its sound effects button turns effects off, so
			// ERRORCLICK then plays at volume 0. The rate button prints an OpenURL line.
			string output = Output ("click GameRoot/toggleGroupButton/toggleBtns1", "click GameRoot/UIShopView/btnSoundFX", "click GameRoot/UIShopView/btnRateUs", "pause", "resume", "wait 2");
			Assert.DoesNotContain ("Exception", output);
			Assert.Contains ("OpenURL ", output);
			Assert.False (Player.Settings.isSoundFX);
			Assert.Equal (0, ServiceLocator.Get<ISoundEngine> ().PlaySFX (SoundFxName.ERRORCLICK).volume);
		}
	}
}
