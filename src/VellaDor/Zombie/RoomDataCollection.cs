/*
 * Converts the room list to and from the FlatBuffers save. ToFlatBuffersOffset builds one
 * RoomDetailData table per room under a RoomDetailSaveData root, ToFlatBuffersData reads that root
 * from a byte buffer, and LoadFromFlatBuffersData turns the root back into new RoomData objects.
 * BigDouble values travel as a numerator and exponent pair. The three overrides fill in what
 * SaveGameElement declares, and data is the list the rest of the game reads.
 */
using System;
using System.Collections.Generic;
using FlatBuffers;
using VellaDor.Big;
using Vellador.Flatbuffer;
using Vellador.SaveGame;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The rooms' saved state, written to and read from roomdata.flatbuffers. Info, the unlock
	/// condition and the values computed from them are not saved: LoadDataCommand sets them again.
	/// </summary>
	[Serializable]
	public class RoomDataCollection : SaveGameElement<RoomDetailSaveData>, IRoomDataCollection
	{
		public RoomDataCollection ()
		{
			data = new List<RoomData> ();
		}

		public List<RoomData> data { get; set; }

		/// <summary>
		/// Each room's strings and vectors are made before its table is started, and all room
		/// tables before the vector that holds them.
		/// </summary>
		public override Offset<RoomDetailSaveData> ToFlatBuffersOffset (FlatBufferBuilder fbb)
		{
			// There is one offset per room, filled in list order, so the saved order matches data.
			var roomOffsets = new Offset<RoomDetailData>[data.Count];
			for (int i = 0; i < data.Count; ++i) {
				RoomData room = data [i];
				var weaponName = fbb.CreateString (room.WeaponName);
				var abilityName = fbb.CreateString (room.AbilityName);
				var lastWeaponName = fbb.CreateString (room.LastWeaponName);
				var lastAbilityName = fbb.CreateString (room.LastAbilityName);
				// A null FriendIDs list is saved as an empty vector, and loading then gives back
				// an empty list rather than null.
				var friendIDs = new StringOffset[room.FriendIDs == null ? 0 : room.FriendIDs.Count];
				for (int j = 0; j < friendIDs.Length; ++j) {
					friendIDs [j] = fbb.CreateString (room.FriendIDs [j]);
				}
				var friendIDsVector = RoomDetailData.CreateFriendIDsVector (fbb, friendIDs);
				// A missing BluePrint or Data is also saved as an empty vector. Example: parts [2,
				// 0, 5] are saved and load back as [2, 0, 5] in the same order.
				var bluePrintVector = RoomDetailData.CreateBluePrintVector (fbb, room.BluePrint == null || room.BluePrint.Data == null ? new int[0] : room.BluePrint.Data.ToArray ());

				RoomDetailData.StartRoomDetailData (fbb);
				RoomDetailData.AddID (fbb, room.ID);
				RoomDetailData.AddWeaponName (fbb, weaponName);
				RoomDetailData.AddAbilityName (fbb, abilityName);
				RoomDetailData.AddLastWeaponName (fbb, lastWeaponName);
				RoomDetailData.AddLastAbilityName (fbb, lastAbilityName);
				RoomDetailData.AddAtkDmgBonus (fbb, room.AtkDmgBonus);
				RoomDetailData.AddAtkSpeedBonus (fbb, room.AtkSpeedBonus);
				RoomDetailData.AddFacebookFriendNumber (fbb, room.FacebookFriendNumber);
				RoomDetailData.AddFriendIDs (fbb, friendIDsVector);
				RoomDetailData.AddIsFirstTimeUnlocked (fbb, room.IsFirstTimeUnlocked);
				RoomDetailData.AddAutoCollectProduction (fbb, room.AutoCollectProduction);
				RoomDetailData.AddRateDisplay (fbb, room.RateDisplay);
				RoomDetailData.AddIsUnlocked (fbb, room.IsUnlocked);
				RoomDetailData.AddLevel (fbb, room.Level);
				RoomDetailData.AddLoadingTimeBonus (fbb, room.LoadingTimeBonus);
				// FlatBuffers structs are written inline while the table is open, so unlike
				// strings and vectors they are created here; a new room's -1 ProfitBonus is saved
				// as it is.
				RoomDetailData.AddProfitBonus (fbb, FlatBigDouble.CreateFlatBigDouble (fbb, room.ProfitBonus.numerator, room.ProfitBonus.exponent));
				RoomDetailData.AddLevelUpPriceReducePermanent (fbb, room.LevelUpPriceReducePermanent);
				RoomDetailData.AddLevelUpPriceReduceTemp (fbb, room.LevelUpPriceReduceTemp);
				RoomDetailData.AddLevelUpPriceUpgradeBonus (fbb, room.LevelUpPriceUpgradeBonus);
				RoomDetailData.AddDoubleProfitUpgradeTime (fbb, room.DoubleProfitUpgradeTime);
				RoomDetailData.AddBluePrint (fbb, bluePrintVector);
				RoomDetailData.AddIsGathered (fbb, room.IsGathered);
				RoomDetailData.AddCurrentLoadingTime (fbb, room.CurrentLoadingTime);
				RoomDetailData.AddCurrentRoomRevenue (fbb, FlatBigDouble.CreateFlatBigDouble (fbb, room.CurrentRoomRevenue.numerator, room.CurrentRoomRevenue.exponent));
				// The value comes from the getter, so the save holds RoomRevenue divided by
				// TotalLoadingTime at save time, or 0 when the loading time is 0.
				RoomDetailData.AddRoomRevenuePerSecond (fbb, FlatBigDouble.CreateFlatBigDouble (fbb, room.RoomRevenuePerSecond.numerator, room.RoomRevenuePerSecond.exponent));
				RoomDetailData.AddIsAbleToBuildWithBluePrint (fbb, room.IsAbleToBuildWithBluePrint);
				RoomDetailData.AddActiveBluePrintEffect (fbb, room.ActiveBluePrintEffect);
				// Ending the table returns its offset, which means something only inside this same
				// builder.
				roomOffsets [i] = RoomDetailData.EndRoomDetailData (fbb);
			}

			var roomsVector = RoomDetailSaveData.CreateRoomsVector (fbb, roomOffsets);
			return RoomDetailSaveData.CreateRoomDetailSaveData (fbb, roomsVector);
		}

		public override RoomDetailSaveData ToFlatBuffersData (ByteBuffer bb)
		{
			// Reads the root in place; the returned accessor reads from bb, so bb must stay
			// unchanged while the accessor is in use.
			return RoomDetailSaveData.GetRootAsRoomDetailSaveData (bb);
		}

		/// <summary>
		/// Replaces data with one new RoomData per saved room, in saved order.
		/// </summary>
		public override void LoadFromFlatBuffersData (RoomDetailSaveData saved)
		{
			// The new list replaces the old one, so rooms missing from the save disappear, and
			// RoomData objects held elsewhere are no longer part of data.
			data = new List<RoomData> ();
			for (int i = 0; i < saved.RoomsLength; ++i) {
				RoomDetailData info = saved.GetRooms (i);
				// Fields the save lacks keep the constructor's values: Info and UnlockCondition
				// stay null, and TotalLoadingTime stays 0, so RoomRevenuePerSecond reads 0 until
				// the loading time is set.
				RoomData room = new RoomData ();
				room.ID = info.ID;
				room.WeaponName = info.WeaponName;
				room.AbilityName = info.AbilityName;
				room.LastWeaponName = info.LastWeaponName;
				room.LastAbilityName = info.LastAbilityName;
				room.AtkDmgBonus = info.AtkDmgBonus;
				room.AtkSpeedBonus = info.AtkSpeedBonus;
				room.FacebookFriendNumber = info.FacebookFriendNumber;
				room.FriendIDs = new List<string> ();
				for (int j = 0; j < info.FriendIDsLength; ++j) {
					room.FriendIDs.Add (info.GetFriendIDs (j));
				}
				room.IsFirstTimeUnlocked = info.IsFirstTimeUnlocked;
				room.AutoCollectProduction = info.AutoCollectProduction;
				room.RateDisplay = info.RateDisplay;
				room.IsUnlocked = info.IsUnlocked;
				room.Level = info.Level;
				room.LoadingTimeBonus = info.LoadingTimeBonus;
				// Rebuilds the value from the numerator and exponent pair that CreateFlatBigDouble
				// wrote.
				room.ProfitBonus = BigDouble.create (info.ProfitBonus.Numerator, info.ProfitBonus.Exponent);
				room.LevelUpPriceReducePermanent = info.LevelUpPriceReducePermanent;
				room.LevelUpPriceReduceTemp = info.LevelUpPriceReduceTemp;
				room.LevelUpPriceUpgradeBonus = info.LevelUpPriceUpgradeBonus;
				room.DoubleProfitUpgradeTime = info.DoubleProfitUpgradeTime;
				room.BluePrint = new BluePrintCollection ();
				room.BluePrint.Data = new List<int> ();
				for (int j = 0; j < info.BluePrintLength; ++j) {
					room.BluePrint.Data.Add (info.GetBluePrint (j));
				}
				room.IsGathered = info.IsGathered;
				room.CurrentLoadingTime = info.CurrentLoadingTime;
				room.CurrentRoomRevenue = BigDouble.create (info.CurrentRoomRevenue.Numerator, info.CurrentRoomRevenue.Exponent);
				room.RoomRevenuePerSecond = BigDouble.create (info.RoomRevenuePerSecond.Numerator, info.RoomRevenuePerSecond.Exponent);
				room.IsAbleToBuildWithBluePrint = info.IsAbleToBuildWithBluePrint;
				room.ActiveBluePrintEffect = info.ActiveBluePrintEffect;
				data.Add (room);
			}
		}
	}
}
