using System.Collections;
using strange.extensions.command.impl;
using UnityEngine;
using VellaDor.Utils;
using Vellador.Flatbuffer;
using Vellador.SaveGame;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Saves the player, weapon and room files every SaveInterval real seconds, as the pause does but
	/// without pausing (no pause time, timers or notifications), so a game that ends without a pause
	/// or quit loses at most that much. It returns at once, so the start sequence goes on.
	/// </summary>
	public class AutoSaveGameCommand : Command
	{
		public const float SaveInterval = 60f;

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public ISaveGame saveGame { get; set; }

		[Inject]
		public AlleyDateTime alleyDateTime { get; set; }

		[Inject]
		public IPlayerData playerModel { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData { get; set; }

		public override void Execute ()
		{
			routineRunner.StartCoroutine (AutoSave ());
		}

		IEnumerator AutoSave ()
		{
			while (true) {
				yield return new WaitForRealSeconds (SaveInterval);
				saveGame.Save (alleyDateTime.Now ().Ticks, SaveGameKeyManager.LAST_TIME_PLAYED);
				saveGame.Save (playerModel, SaveGameKeyManager.PLAYER_DATA);
				SaveManager.SaveData<PlayerData, PlayerSaveData> (Application.persistentDataPath + "/playerdata.flatbuffers", (PlayerData)playerModel);
				SaveManager.SaveData<WeaponAndAbilityCollection, WeaponNAbilitySaveData> (Application.persistentDataPath + "/weaponandability.flatbuffers", (WeaponAndAbilityCollection)weaponAndAbilityData);
				var rooms = new RoomDataCollection ();
				foreach (RoomViewModel room in roomViewModels) {
					room.model.ID = room.model.Info.ID;
					rooms.data.Add ((RoomData)room.model);
				}
				SaveManager.SaveData<RoomDataCollection, RoomDetailSaveData> (Application.persistentDataPath + "/roomdata.flatbuffers", rooms);
				ServiceLocator.Get<ButtonEnableData> ().Save ();
			}
		}
	}
}
