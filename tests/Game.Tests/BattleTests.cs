/*
 * Plays normal battles through GameStart and checks them by what labels print. tk2dTextMesh.text
 * writes "[path] text" on every change, so the constructor sends Console to a StringWriter, and
 * Contains then matches any value a label ever held, not only its last one. EnterBattle writes a
 * save in a first session and then starts the session the test uses.
 */
using System;
using System.IO;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Zombie;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.UI;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// Normal battles from a save with four rooms and the chest tutorial done. Wave 1 is three zombies
	/// of 20 health worth 10 gas each; SeedsSpitter at level 1 deals 10 a shot in the Laundry
	/// (room 1), times the room's weapon damage multiplier elsewhere; the fortress has 10
	/// health; Gust cools down for 20 s.
	/// </summary>
	[Collection ("engine")]
	public sealed class BattleTests : IDisposable
	{
		/// <summary>
		/// Skill takes an index suffix such as [0] or [1] to pick a skill slot.
		/// </summary>
		const string Hud = "BattleContext(Clone)/BattleCameraHUD(Clone)/";
		const string Skill = Hud + "HUDActiveAbilityView/ActiveSkillTemplate(Clone)";

		readonly GameDataDir dir = new GameDataDir ();
		readonly TextWriter console = Console.Out;
		readonly StringWriter output = new StringWriter ();
		GameStart game;

		public BattleTests ()
		{
			GameStart.SaveTutorialDone ();
			// Set before any GameStart, so labels printed while the save is built and the battle
			// loads are logged too.
			Console.SetOut (output);
		}

		public void Dispose ()
		{
			// Restored first, so writes made while the game and data folder are disposed reach the
			// real console.
			Console.SetOut (console);
			game.Dispose ();
			dir.Dispose ();
		}

		/// <summary>
		/// Saves four built rooms with the named cards equipped in rooms 1, 2, ..., starts again from
		/// that save and enters the first wave's battle.
		/// </summary>
		void EnterBattle (params string[] cards)
		{
			using (var first = new GameStart ()) {
				// Enough gas for four builds; it is zeroed afterwards so a win can expect exactly
				// the wave's 30 gas.
				first.Player.Detail.gas = 100000;
				for (int i = 0; i < 4; i++) {
					first.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor");
				}
				first.Player.Detail.gas = 0;
				first.Player.Tutorial.IsShowFirstTimeOpenChest = true;
				for (int i = 0; i < cards.Length; i++) {
					// Card i goes to room i + 1, and an empty name leaves a room bare, so ("", "",
					// "SeedsSpitter") arms room 3 only.
					first.Get<EquipWeaponAndAbilitySignal> ().Dispatch (cards [i], i + 1);
				}
			}
			game = new GameStart ();
			game.Run ("click GameRoot/BattleButtonView/btnBattle", "click GameRoot/BattleModePopupView/btnNormalBattle", "frames 60");
			Assert.Contains ("BattleReadyPopupView/zombieListContent/zombieAvaTemplate(Clone)/quantity] 3", output.ToString ());
			game.Run ("click GameRoot/BattleReadyPopupView/btnBattle");
		}

		[Fact]
		public void WinPaysTheWavesGasAndOpensItsChest ()
		{
			EnterBattle ("SeedsSpitter");
			game.Run ("wait 30");
			// One hit of 10 comes from the Laundry; three kills at 10 gas each give the + 30 and,
			// starting from 0, the balance.
			Assert.Contains ("[HUDText/text] 10", output.ToString ());
			Assert.Contains ("[" + Hud + "BattleWinPopup/lbGas] + 30", output.ToString ());
			Assert.Equal (1, game.Player.Detail.totalOfWinningBattle);
			Assert.Equal ((BigDouble)30, game.Player.Detail.gas);
			Assert.True (Shown ("GameRoot/OpenChestPopupView"));
		}

		[Fact]
		public void TheGymsWeaponDamageMultiplierRaisesTheCardsHit ()
		{
			EnterBattle ("", "", "SeedsSpitter");
			game.Run ("wait 30");
			// A hit of 15 from the same card means room 3's multiplier is 1.5 (10 × 1.5).
			Assert.Contains ("[HUDText/text] 15", output.ToString ());
		}

		[Fact]
		public void RoomsWithoutWeaponsLoseAndTheRoomsButtonLeadsToTheirLevelUp ()
		{
			// With no cards, nothing hurts the zombies, so the wave reaches the fortress and the
			// battle is lost.
			EnterBattle ();
			game.Run ("wait 30");
			Assert.True (Shown (Hud + "BattleLosePopup"));
			Assert.Equal (0, game.Player.Detail.totalOfWinningBattle);
			game.Run ("click " + Hud + "BattleLosePopup/btnRoomManagement");
			Assert.Null (GameObject.Find ("BattleContext(Clone)"));
			Assert.Equal (GameState.LevelUp, game.Get<IGlobalGameState> ().currentState);
		}

		[Fact]
		public void ASkillCastsFromTheHudAndALockedOneShowsItsEffect ()
		{
			EnterBattle ("SeedsSpitter", "Gust");
			// The log holds every cooldown value, so 19 shows Gust's 20 s cooldown counting down
			// after the cast; slot [1] is locked, and clicking it must lift lockedSkillEffect
			// above y = 0.
			game.Run ("wait 4", "click " + Skill + "[0]/skillUIHUD/button", "wait 3", "click " + Skill + "[1]/skillUIHUD/button", "frames 10");
			Assert.Contains ("[" + Skill + "[0]/skillUIHUD/cooldownText] 19", output.ToString ());
			Assert.True (EngineLoop.FindByPath (Hud + "HUDActiveAbilityView/lockedSkillEffect").transform.localPosition.y > 0);
		}

		[Fact]
		public void TheBonusGiftSpinsOnceFreeAndGrantsWhatItLandsOn ()
		{
			game = new GameStart ();
			// No battle is played; the bridge's total gives the gift 30 gas to grant.
			game.Get<IBattleGameBridge> ().TotalGas = 30;
			game.Get<IPopupController> ().Open (GamePopup.BattleBonusGift);
			game.Run ("click GameRoot/BattleBonusGiftPopupView/btnDoSpin", "wait 4");
			// Exclusive or: exactly one reward lands, either the 30 gas or one toolbox.
			Assert.True (game.Player.Detail.gas == 30 ^ game.Player.Detail.toolbox == 1);
			Assert.Equal ("10", EngineLoop.FindByPath ("GameRoot/BattleBonusGiftPopupView/lbDiamondCost").GetComponent<tk2dTextMesh> ().text);
		}

		[Fact]
		public void AfterTheChestAndTheBonusGiftTheWinClosesBackToTownAndTheNextWaveIsReady ()
		{
			EnterBattle ("SeedsSpitter");
			game.Run ("wait 30");
			// The loop stops at 10 taps, so a chest popup that never closes cannot hang the test.
			for (int i = 0; i < 10 && Shown ("GameRoot/OpenChestPopupView"); i++) {
				game.Run ("click GameRoot/OpenChestPopupView/btnChest", "frames 30");
			}
			game.Run ("click " + Hud + "BattleWinPopup/luckySpinGroup/openLuckySpinBtn", "click GameRoot/BattleBonusGiftPopupView/btnDoSpin",
				"wait 4", "click GameRoot/CloseButtonView/closeItem", "wait 3");
			Assert.Null (GameObject.Find ("BattleContext(Clone)"));
			Assert.Equal (GameState.Normal, game.Get<IGlobalGameState> ().currentState);
			Assert.True (Shown ("GameRoot/DailyRewardPopupView"));
			game.Run ("click GameRoot/DailyRewardPopupView/btnClose", "wait 2", "click GameRoot/BattleButtonView/btnBattle",
				"click GameRoot/BattleModePopupView/btnNormalBattle", "frames 60");
			Assert.Contains ("zombieAvaTemplate(Clone)[1]/quantity] 3", output.ToString ());
			// Any exception text logged during the whole run fails the test.
			Assert.DoesNotContain ("Exception", output.ToString ());
		}
	}
}
