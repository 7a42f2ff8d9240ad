/*
 * Saves game state on quit with the same steps as the pause path: last-play ticks and the player
 * go through ISaveGame, then the player, weapon/ability and room flatbuffers files are written.
 * Unlike pause, it has no exception guard, writes no PlayerPrefs or timestamp, and skips the room
 * file when there are no rooms.
 */
using Vellador.Flatbuffer;
using VellaDor;
using VellaDor.Big;
using VellaDor.Utils;
using Vellador.SaveGame;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Controller;
using strange.extensions.command.impl;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
	public class QuitGameCommand : Command
	{
		[Inject]
		public ISaveGame saveGame { get; set; }

		[Inject]
		public AlleyDateTime alleyDateTime { get; set; }

		[Inject]
		public IPlayerData playerModel { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModeList { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData { get; set; }

		public override void Execute()
		{
            saveGame.Save(alleyDateTime.Now().Ticks, "data.alley?tag=LTP");
			saveGame.Save(playerModel, "data.alley?tag=PL");
			var path = Application.persistentDataPath + "/" + "playerdata.flatbuffers";
			SaveManager.SaveData<PlayerData, PlayerSaveData>(path, (PlayerData)playerModel);
			var weaponAndAbilityPath = Application.persistentDataPath + "/" + "weaponandability.flatbuffers";
			SaveManager.SaveData<WeaponAndAbilityCollection, WeaponNAbilitySaveData>(weaponAndAbilityPath, (WeaponAndAbilityCollection)weaponAndAbilityData);
			var roomDataCollection = new RoomDataCollection();
			var collectionData = roomDataCollection.data;

			for (var i = 0; i < roomViewModeList.Count; i++)
			{
				// While coffee time is active, each room's live CurrentRoomRevenue, locked or not,
				// is divided by the coffee bonus before saving; with a bonus of 2, revenue 100 is
				// stored as 50.
				if (playerModel.Bonus.IsCoffeeTimeActivated)
				{
					roomViewModeList[i].model.CurrentRoomRevenue *= 1f / ZombieGameConstant.CoffeTimeProfitBonus;
				}
				roomViewModeList[i].model.ID = roomViewModeList[i].model.Info.ID;
				collectionData.Add((RoomData)roomViewModeList[i].model);
			}

			if (collectionData.Count > 0)
			{
				var pathRoomData = Application.persistentDataPath + "/" + "roomdata.flatbuffers";
				SaveManager.SaveData<RoomDataCollection, RoomDetailSaveData>(pathRoomData, roomDataCollection);
			}
		}
	}
}
