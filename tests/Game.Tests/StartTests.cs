/*
 * Starts the game through GameStart and checks its rooms against the game data and against its
 * saves across restarts. Each test wraps its starts in one GameDataDir, so a second GameStart
 * begins after the first one's Dispose has run quit. The first test matches each room to its row
 * of RoomInfo and RoomUnlockCondition by index. The other two compare values read before a restart
 * with those read after it.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Vellador.Flatbuffer;
using Vellador.SaveGame;
using VellaDor.Big;
using VellaDor.Zombie;
using Xunit;

namespace Game.Tests
{
	[Collection ("engine")]
	public class StartTests
	{
		[Fact]
		public void StartPairsEveryRoomRowOfTheDataWithItsView ()
		{
			using (new GameDataDir ())
			using (var game = new GameStart ()) {
				var rows = Resources.Load<VellaDor.Database.Google.RoomInfo> ("VellaDor.Database.Google.RoomInfo").dataArray;
				var unlock = JArray.Parse (Resources.Load<TextAsset> ("Data/RoomUnlockCondition").text);

				// One room per data row; the loop below relies on rooms and rows sharing the same
				// order.
				Assert.Equal (rows.Length, game.Rooms.Count);
				for (int i = 0; i < rows.Length; i++) {
					var room = game.Rooms [i];
					Assert.Equal (rows [i].Displayname, room.model.Info.DisplayName);
					Assert.Equal ((double)unlock [i] ["Price"], room.model.UnlockCondition.Price);
					Assert.Same (room.model, room.view.roomModel);
					Assert.True (room.view.gameObject.activeSelf);
				}
				// Distinct views: no two rows share one view object.
				Assert.Equal (rows.Length, game.Rooms.Select (r => r.view).Distinct ().Count ());
			}
		}

		[Fact]
		public void SecondStartLoadsWhatTheFirstSaved ()
		{
			using (new GameDataDir ()) {
				BigDouble gas;
				using (var first = new GameStart ()) {
					// Builds the first room's floor, taps its room UI, then waits three seconds,
					// after which gas is expected to be above zero.
					first.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor", "click Room(Clone)[0]/roomUI", "wait 3");
					gas = first.Player.Detail.gas;
					Assert.True (gas > 0);
				}
				// A save made before the last room existed: that room starts new, the rest loads.
				string file = Application.persistentDataPath + "/roomdata.flatbuffers";
				var saved = SaveManager.LoadData<RoomDataCollection, RoomDetailSaveData> (file);
				saved.data.RemoveAt (saved.data.Count - 1);
				SaveManager.SaveData<RoomDataCollection, RoomDetailSaveData> (file, saved);
				using (var second = new GameStart ()) {
					Assert.True (second.Rooms [0].model.IsUnlocked);
					Assert.False (second.Rooms [1].model.IsUnlocked);
					Assert.Equal (gas, second.Player.Detail.gas);
				}
			}
		}

		[Fact]
		public void TimeWaitedCarriesOverARestart ()
		{
			using (new GameDataDir ()) {
				BigDouble earned;
				using (var first = new GameStart ()) {
					first.Run ("click Room(Clone)[0]/buildFloorState/btnBuildFloor");
					first.Rooms [0].model.AutoCollectProduction = true;
					// Auto collect is switched on before the hour-long wait, which sits between
					// pause and resume; the test then expects at least 3600 earned and no loss
					// after the restart.
					first.Run ("pause", "wait 3600", "resume");
					earned = first.Rooms [0].model.CurrentRoomRevenue;
				}
				using (var second = new GameStart ()) {
					Assert.True (earned >= 3600);
					Assert.True (second.Rooms [0].model.CurrentRoomRevenue >= earned);
				}
			}
		}
	}
}
