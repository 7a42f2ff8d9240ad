/*
 * Drives the game through scripted commands to check the town. Each test opens a fresh
 * GameDataDir, starts one or more GameStart sessions inside it, sends click, type and wait
 * commands by object path, and then reads state through ServiceLocator, the player's detail and UI
 * text. A second GameStart in the same GameDataDir sees what the first one saved, so a restart is
 * tested by nesting two sessions in one data directory. Tests that skip the tutorial call
 * SaveTutorialDone before any session starts.
 */
using System.Linq;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Controller;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// The town: the tutorial's steps, the walkers and the fly pig after it, the player's name.
	/// </summary>
	[Collection ("engine")]
	public sealed class TownTests
	{
		/// <summary>
		/// Sends one click per tap to the object's path, so a target needing TapToKill taps gets
		/// exactly that many; zero sends nothing.
		/// </summary>
		static void Click (GameStart game, Component item, int times)
		{
			for (int i = 0; i < times; i++) {
				game.Run ("click " + EngineLoop.PathOf (item.transform));
			}
		}

		[Fact]
		public void TutorialGoesFromTheFirstRoomThroughTheYoloBoostToTheWalkerAndEndsAfterARestart ()
		{
			using (new GameDataDir ()) {
				using (var first = new GameStart ()) {
					// Building the first room and waiting 3 seconds is what moves the tutorial on
					// to the YoloBoost step.
					first.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "wait 3");
					Assert.Equal ("YoloBoost", ServiceLocator.Get<TutorialController> ().currentStepName);
					first.Run ("click GameRoot/CoffeeTimeView/btnCoffeeTime", "click GameRoot/CoffeeTimeStartPopupView/btnWatchAd", "wait 3");
					Assert.Equal ("KillZombie", ServiceLocator.Get<TutorialController> ().currentStepName);
				}
				// The restarted session must resume at KillZombie; killing the tutorial walker
				// pays 100 gas, ends the tutorial and enables the lucky wheel button.
				using (var second = new GameStart ()) {
					second.Run ("wait 3", "click GameRoot/ZombieRoot/ZombieTutorial/walkerItem");
					Assert.Equal ("100", Text ("GameRoot/ZombieRoot/GasEffect/lbValue"));
					Assert.Equal ((BigDouble)100, second.Player.Detail.gas);
					var tutorial = ServiceLocator.Get<TutorialController> ();
					Assert.False (tutorial.IsInTutorial);
					Assert.True (tutorial.IsDone);
					Assert.True (ButtonEnableData.Load ().luckyWheelButton);
				}
			}
		}

		[Fact]
		public void TheChestTutorialAfterTheFourthRoomGoesThroughTheInventoryToTheBattleButton ()
		{
			// {0} picks the pantry and {1} the item suffix, e.g. ("ability", "[1]") uses the
			// second ability item and ("weapon", "") the first weapon.
			const string Next = "click GameRoot/GameStory/btnNext", Pantry = "click GameRoot/InventoryView/{0}Pantry/itemTemplate(Clone){1}/btnUse";
			using (new GameDataDir ()) {
				// The tutorial is marked done and the battle button switched off before the
				// session, so the run reaches the battle button only through the chest tutorial.
				GameStart.SaveTutorialDone ();
				var buttons = ButtonEnableData.Load ();
				buttons.battleButton = false;
				buttons.Save ();
				using (var game = new GameStart ()) {
					// This gives enough gas to build four rooms in a row.
					game.Player.Detail.gas = 100000;
					for (int i = 0; i < 4; i++) {
						game.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor", "wait 2");
					}
					game.Run (Next, Next);
					game.Run ("click GameRoot/UIShopView/chestShop/Common chest/btnBuyItem");
					// Chests are opened until the popup closes, capped at 20 tries so a popup that
					// never closes cannot loop forever.
					for (int i = 0; i < 20 && EngineLoop.FindByPath ("GameRoot/OpenChestPopupView") != null; i++) {
						game.Run ("click GameRoot/OpenChestPopupView/btnChest", "wait 2");
					}
					game.Run (Next, "click GameRoot/LevelUpView/btnLevelUp", "click Room(Clone)[0]/btnWeapon", Next, string.Format (Pantry, "weapon", ""),
						Next, string.Format (Pantry, "ability", ""), Next, string.Format (Pantry, "ability", "[1]"), Next,
						"click GameRoot/InventoryView/btnBack", "click GameRoot/LevelUpView/btnLevelUp", "wait 4", "click GameRoot/BattleButtonView/btnBattle");
					Assert.Equal ("AlarmClock", game.Rooms [0].model.WeaponName);
					Assert.True (game.Player.Tutorial.IsShowFirstTimeBattleStep);
					Assert.NotNull (EngineLoop.FindByPath ("GameRoot/BattleModePopupView"));
				}
			}
		}

		[Fact]
		public void AWalkerInTownPaysGasWhenKilled ()
		{
			using (new GameDataDir ()) {
				GameStart.SaveTutorialDone ();
				using (var game = new GameStart ()) {
					game.Run ("wait 30");
					// Thirty seconds lets walkers spawn; FlyPig is excluded so the pick is a plain
					// walker whose pay is checked below.
					var walker = (Walker)ServiceLocator.Get<ZombieController> ().zombiesOnScreen.First (z => z is Walker && !(z is FlyPig));
					Click (game, walker.walkerItem, walker.Data.TapToKill);
					// A walker named Slow pays 20 gas and any other pays 30; gas must equal the
					// pay exactly, so the player holds none before the kill.
					int paid = walker.Data.Name == "Slow" ? 20 : 30;
					Assert.Equal ((BigDouble)paid, game.Player.Detail.gas);
					Assert.Equal (paid.ToString (), Text ("GameRoot/PlayerInfoView/lbGas"));
				}
			}
		}

		[Fact]
		public void TheFlyPigsPrizeIsTripledByTheVideo ()
		{
			using (new GameDataDir ()) {
				GameStart.SaveTutorialDone ();
				using (var game = new GameStart ()) {
					game.Run ("wait 12");
					var pig = ServiceLocator.Get<ZombieController> ().zombiesOnScreen.OfType<FlyPig> ().First (p => p != null);
					Click (game, pig.flyPigItem, pig.Data.TapToKill);
					game.Run ("click GameRoot/TripleRewardPopupView/btnTriple");
					// The tripled prize is either 300 gas or 6 diamonds, i.e. 100 gas or 2
					// diamonds times 3, so either outcome passes.
					Assert.True (game.Player.Detail.gas == 300 || game.Player.Detail.diamond == 6);
				}
			}
		}

		[Fact]
		public void APlayerNameOfFiveCharactersIsKeptAndAShorterOneShowsTheNote ()
		{
			using (new GameDataDir ()) {
				using (var first = new GameStart ()) {
					// "Bob" has three characters and is refused with the note shown; "Alice" has
					// five and is accepted.
					first.Run ("click GameRoot/PlayerInfoView/btnInfo", "click GameRoot/PlayerInfoPopupView/btnName",
						"type GameRoot/PlayerNameRequestView/textInput Bob", "click GameRoot/PlayerNameRequestView/btnOk");
					Assert.True (EngineLoop.FindByPath ("GameRoot/PlayerNameRequestView/note").activeSelf);
					first.Run ("type GameRoot/PlayerNameRequestView/textInput Alice", "click GameRoot/PlayerNameRequestView/btnOk");
					Assert.Equal ("Alice", Text ("GameRoot/PlayerInfoPopupView/lbName"));
				}
				// A fresh session proves the accepted name was saved, not just shown.
				using (var second = new GameStart ()) {
					Assert.Equal ("Alice", second.Player.Detail.playerName);
				}
			}
		}
	}
}
