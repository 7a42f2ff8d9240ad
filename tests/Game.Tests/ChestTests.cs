/*
 * Opens chests by dispatching signals and tapping the chest popup, and equips and upgrades cards
 * through a room's weapon slot. Each tap deals the next card, or closes the popup after the last
 * one; OpenToClose counts the taps left. Restarts dispose the GameStart and start another on the
 * same data folder, which checks what was saved.
 */
using System;
using System.IO;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Zombie;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// Chests, cards and their levels, the inventory a room's slots open, and the daily reward,
	/// with the tutorial skipped.
	/// </summary>
	[Collection ("engine")]
	public sealed class ChestTests : IDisposable
	{
		/// <summary>
		/// Card is the prefix of the dealt card's labels; Item is the first entry in the
		/// inventory's weapon list.
		/// </summary>
		const string Chest = "click GameRoot/OpenChestPopupView/btnChest", Card = "GameRoot/OpenChestPopupView/card_master/chestRewardItemView/";
		const string Item = "GameRoot/InventoryView/weaponPantry/itemTemplate(Clone)/";

		readonly GameDataDir dir = new GameDataDir ();
		GameStart game;

		public ChestTests ()
		{
			GameStart.SaveTutorialDone ();
			game = new GameStart ();
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		IWeaponAndAbility Find (string name)
		{
			return game.Get<IWeaponAndAbilityCollection> ().FindByName (name);
		}

		// Taps until the popup closes; the number of taps.
		int OpenToClose ()
		{
			// Capped at 30 taps, so a popup that never closes returns 30 and fails the count
			// instead of looping.
			int taps = 0;
			while (Shown ("GameRoot/OpenChestPopupView") && taps < 30) {
				game.Run (Chest, "wait 2");
				taps++;
			}
			return taps;
		}

		[Fact]
		public void AChestShowsACardATapClosesAfterTheLastAndStaysOpenedAfterARestart ()
		{
			// One unopened normal chest is recorded, and the signal then opens the waiting chests.
			game.Player.OtherInfo.totalNormalChestNotOpened = 1;
			game.Get<OpenMultiChestsSignal> ().Dispatch (0f);
			game.Run ("wait 1", Chest);
			Assert.Equal ("AlarmClock", Text (Card + "lbName"));
			Assert.Equal ("1", Text (Card + "lbLevel"));
			// Five more taps deal cards through to Mineral Water, and one last tap closes the
			// popup.
			game.Run ("wait 2", Chest, "wait 2", Chest, "wait 2", Chest, "wait 2", Chest, "wait 2");
			Assert.Equal ("Mineral Water", Text (Card + "lbName"));
			Assert.Equal (1, OpenToClose ());
			Assert.Equal (0, game.Player.OtherInfo.totalNormalChestNotOpened);
			Assert.Equal (1, Find ("ZapGun").Cards);

			game.Dispose ();
			game = new GameStart ();
			game.Run ("wait 2");
			// After the restart the opened chest is not offered again, and its card is kept.
			Assert.False (Shown ("GameRoot/OpenChestPopupView"));
			Assert.Equal (1, Find ("ZapGun").Cards);
			game.Get<OpenChestSignal> ().Dispatch (ChestType.Common, false);
			game.Run ("frames 1", Chest, "wait 2", Chest, "wait 2");
			Assert.Equal ("AlarmClock", Text (Card + "lbName"));
			// The common chest adds AlarmClock cards, five in all, and two more taps close its
			// popup.
			Assert.Equal (5, Find ("AlarmClock").Cards);
			Assert.Equal (2, OpenToClose ());
		}

		[Fact]
		public void ALegendaryChestGivesALegendaryCardAndCloses ()
		{
			game.Get<OpenChestSignal> ().Dispatch (ChestType.Legendary, false);
			game.Run ("frames 1");
			// A legendary chest takes between 4 and 12 taps to close.
			Assert.InRange (OpenToClose (), 4, 12);
			Assert.Equal (1, game.Player.Detail.totalLegendaryChestOpened);
			Assert.Equal (1, Find ("CrazyChopper").Level);
			// Its diamonds counted up to the balance.
			Assert.Equal (Text ("GameRoot/PlayerInfoView/lbDiamond"), game.Root.transform.Find ("OpenChestPopupView/card_master/chestRewardItemView/lbCcurrentDiamond").GetComponent<tk2dTextMesh> ().text);
		}

		[Fact]
		public void ARoomsWeaponSlotListsTheOwnedWeaponsAndUseEquipsAndSaves ()
		{
			game.Get<ChangeWeaponAndAblityCardQuantitySignal> ().Dispatch ("AlarmClock", 1);
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "click GameRoot/LevelUpView/btnLevelUp", "click Room(Clone)[0]/btnWeapon");
			Assert.Equal ("AlarmClock", Text (Item + "lbName"));
			// Replacing the first clone with [1] asks for a second entry; only the one card owned
			// is listed.
			Assert.Null (EngineLoop.FindByPath (Item.Replace ("(Clone)/", "(Clone)[1]/")));
			string saved = Path.Combine (dir.Path, "weaponandability.flatbuffers");
			// No weapon save exists until an item is used; btnUse equips the item and writes the
			// save.
			Assert.False (File.Exists (saved));
			game.Run ("click " + Item + "btnUse");
			Assert.Equal ("AlarmClock", game.Rooms [0].model.WeaponName);
			// The card records the room it is equipped to.
			Assert.Equal (game.Rooms [0].model.ID, Find ("AlarmClock").roomIdEquip);
			Assert.Equal ("1", Text ("Room(Clone)[0]/lbLevel"));
			Assert.True (File.Exists (saved));
		}

		[Fact]
		public void AnItemOnAnotherRoomMovesOnlyAfterTheConfirmation ()
		{
			game.Get<ChangeWeaponAndAblityCardQuantitySignal> ().Dispatch ("AlarmClock", 1);
			game.Player.Detail.gas = (VellaDor.Big.BigDouble)1000;
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "click Room(Clone)[1]/buildFloorState/btnBuildFloor", "click GameRoot/LevelUpView/btnLevelUp");
			game.Run ("click Room(Clone)[0]/btnWeapon", "click " + Item + "btnUse", "click GameRoot/InventoryView/btnBack");
			game.Run ("click Room(Clone)[1]/btnWeapon", "click " + Item + "btnUse");
			// Before the confirmation, the item stays on room 0.
			Assert.Equal ("AlarmClock", game.Rooms [0].model.WeaponName);
			game.Run ("click GameRoot/ConfirmationPopupView/btnYes");
			Assert.Equal ("", game.Rooms [0].model.WeaponName);
			Assert.Equal ("AlarmClock", game.Rooms [1].model.WeaponName);
		}

		[Fact]
		public void AnItemWithTheCardsOfItsNextLevelUpgrades ()
		{
			game.Get<ChangeWeaponAndAblityCardQuantitySignal> ().Dispatch ("AlarmClock", 3);
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "click GameRoot/LevelUpView/btnLevelUp", "click Room(Clone)[0]/btnWeapon");
			game.Run ("click " + Item + "btnUse", "click " + Item + "btnUpgrade", "click GameRoot/UpgradeItemPopupView/btnUpgrade", "click GameRoot/UpgradeItemPopupView/btnClose");
			// The upgrade spends two of the three cards, leaving one.
			Assert.Equal (2, Find ("AlarmClock").Level);
			Assert.Equal (1, Find ("AlarmClock").Cards);
			Assert.Equal ("2", Text (Item + "lbLevel"));
			Assert.Equal ("2", Text ("Room(Clone)[0]/lbLevel"));
			// With one card left, the upgrade button is hidden.
			Assert.False (Shown (Item + "btnUpgrade"));
		}

		void ClaimTheDailyReward ()
		{
			// Waits up to 500 frames for the popup to appear.
			for (int frame = 0; frame < 500 && !Shown ("GameRoot/DailyRewardPopupView"); frame++) {
				game.Run ("frames 1");
			}
			// Closed at once, before the day's cell plays its claim.
			game.Run ("click GameRoot/DailyRewardPopupView/btnClose", "wait 3");
			Assert.False (Shown ("GameRoot/DailyRewardPopupView"));
		}

		[Fact]
		public void TheDailyRewardOpensOnItsDayClosesWithItsButtonAndGrantsOnceADay ()
		{
			// A won battle is recorded before the test waits for the popup.
			game.Player.Detail.totalOfWinningBattle = 1;
			ClaimTheDailyReward ();
			// Day one grants 5 diamonds.
			Assert.Equal ((VellaDor.Big.BigDouble)5, game.Player.Detail.diamond);
			Assert.Equal (1, game.Player.Detail.currentDailyReward);
			// A day waited, then a restart: the next day's reward.
			game.Run ("pause", "wait 86400");
			game.Dispose ();
			game = new GameStart ();
			ClaimTheDailyReward ();
			// Day two adds 5 more, 10 in all, and moves the reward index to 2.
			Assert.Equal ((VellaDor.Big.BigDouble)10, game.Player.Detail.diamond);
			Assert.Equal (2, game.Player.Detail.currentDailyReward);
		}
	}
}
