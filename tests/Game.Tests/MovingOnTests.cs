/*
 * Drives a started game through the moving-on flow and through the notifications that pausing
 * schedules. Each test gets its own data folder, saves the finished tutorial into it, and then
 * starts the game. Dispose quits the game, which saves, before the folder is deleted, so that
 * order matters. Rooms are unlocked by raising the player's gas and clicking their build buttons,
 * and the current popup is read from the popup controller.
 */
using System;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Utils.Notificiation;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using Xunit;
using static Game.Tests.GameStart;

namespace Game.Tests
{
	/// <summary>
	/// Moving on from the HUD's entry through the ready popup's ad to the next town, and the
	/// notifications a pause leaves on the device.
	/// </summary>
	[Collection ("engine")]
	public sealed class MovingOnTests : IDisposable
	{
		const string Entry = "click GameRoot/UIMovingOnHelperView/btnMovingOn";

		/// <summary>
		/// Field initializers run before the constructor, so GAME_DATA_DIR points at this folder
		/// before the tutorial is saved or the game starts.
		/// </summary>
		readonly GameDataDir dir = new GameDataDir ();
		readonly GameStart game;

		public MovingOnTests ()
		{
			GameStart.SaveTutorialDone ();
			game = new GameStart ();
		}

		public void Dispose ()
		{
			game.Dispose ();
			dir.Dispose ();
		}

		GamePopup Popup {
			get { return game.Get<IPopupController> ().currentPopup.Name; }
		}

		void UnlockRooms (int count)
		{
			// This gives enough gas to pay for each build click in the loop. Room i is picked by
			// its index in the click path, so rooms are built in order from 0.
			game.Player.Detail.gas = 1e9;
			game.Player.Detail.totalGasSinceLastTimeReset = 1e15;
			for (int i = 0; i < count; i++) {
				game.Run ("click Room(Clone)[" + i + "]/buildFloorState/btnBuildFloor");
			}
		}

		[Fact]
		public void MovingOnTradesTheTownForSurvivorsAndArrivesInANewOne ()
		{
			UnlockRooms (6);
			game.Run (Entry, "click GameRoot/MovingOnReadyPopupView/btnMovingOn");
			string gain = ZombieMath.ConvertToWackyString (game.Player.Detail.survivor, 2);
			Assert.True (game.Player.Detail.survivor > 0);
			Assert.Equal (gain, Text ("GameRoot/PlayerInfoView/lbSurvivor"));
			Assert.Equal ((BigDouble)0, game.Player.Detail.gas);
			Assert.False (game.Rooms [0].model.IsUnlocked);
			Assert.Equal (GameState.MovingOnStart, game.Get<IGlobalGameState> ().currentState);

			game.Run ("wait 15");
			Assert.Equal (GameState.Normal, game.Get<IGlobalGameState> ().currentState);
			Assert.Equal (GamePopup.MovingOnFinish, Popup);
			// With no survivors before the move, the label reads 0 + gain = gain.
			Assert.Equal ("0 + " + gain + " = " + gain, Text ("GameRoot/MovingOnFinishedPopupView/lbTotalSurvivors"));
			Assert.True (game.Rooms [0].view.buildFloorState.activeSelf);
			game.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor");
			Assert.True (game.Rooms [0].model.IsUnlocked);
		}

		[Fact]
		public void TheEntryOpensThePreparationBeforeSixRoomsAndTheReadyPopupAfter ()
		{
			UnlockRooms (5);
			game.Run (Entry);
			Assert.Equal (GamePopup.MovingOnPreperation, Popup);
			game.Run ("click Room(Clone)[5]/buildFloorState/btnBuildFloor", Entry);
			Assert.Equal (GamePopup.MovingOnReady, Popup);
		}

		[Fact]
		public void OnlyAPauseSchedulesNotificationsAndResumeCancelsThem ()
		{
			var notifications = (AndroidNotificationService)game.Get<INotificationService> ();
			// 61 s of play alone leaves nothing scheduled. Only the pause puts the repeating entry
			// with the DailyDoubleTime delay in place.
			game.Run ("wait 61");
			Assert.Empty (notifications.scheduled);
			game.Run ("pause");
			Assert.Contains (notifications.scheduled, n => n.delaySeconds == ZombieGameConstant.DailyDoubleTime && n.repeat);
			game.Run ("resume");
			Assert.Empty (notifications.scheduled);
		}
	}
}
