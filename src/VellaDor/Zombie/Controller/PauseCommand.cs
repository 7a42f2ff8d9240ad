/*
 * Runs the pause of the game and the player's level-up. On pause it records the pause moment, then
 * saves the player, weapon/ability and room data twice: once through ISaveGame slots and once as
 * flatbuffers files under Application.persistentDataPath. It also copies level and lifetime gas
 * into PlayerPrefs, writes a timestamp and, if the notification setting is on, schedules local
 * notifications from the player's timers. The level-up command raises the level once per run when
 * taps reach the threshold, grants diamonds through SignalManager and dispatches PlayerLevelUp.
 */
using System;
using Vellador.Flatbuffer;
using VellaDor;
using VellaDor.Big;
using VellaDor.Common;
using VellaDor.Utils;
using Vellador.SaveGame;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.IAP;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.Service.IAP;
using VellaDor.Zombie.Service.Server;
using I2.Loc;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
	public class PauseCommand : Command
	{
		/// <summary>
		/// Holds the first room, in collection order, whose model is not unlocked; it is reset to
		/// null on each Execute.
		/// </summary>
		private IRoomData								firstLockedRoom;
		/// <summary>
		/// Rebuilt on every Execute from the unlocked rooms, split by AutoCollectProduction; both
		/// lists are cleared first so no entries carry over from an earlier run.
		/// </summary>
		private System.Collections.Generic.List<IRoomData>		roomCollectionWithAutoProduction 	= new System.Collections.Generic.List<IRoomData>();
		private System.Collections.Generic.List<IRoomData>		roomCollectionWithoutAutoProduction = new System.Collections.Generic.List<IRoomData>();

		[Inject]
		public RoomViewModelCollection	roomViewModeCollection	{ get; set; }

		[Inject]
		public IPlayerData				playerModel				{ get; set; }

		[Inject]
		public ISaveGame				saveGame				{ get; set; }

		[Inject]
		public AlleyDateTime			alleyDateTime			{ get; set; }

		[Inject]
		public INotificationService		notificationService		{ get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityData  { get; set; }

		public override void Execute()
		{
			// An exception at any step skips every later step, including the remaining saves and
			// the notifications; the catch discards it.
			try
			{
				playerModel.Detail.pauseTime = Time.realtimeSinceStartup;
				roomCollectionWithoutAutoProduction.Clear();
				roomCollectionWithAutoProduction.Clear();
				firstLockedRoom = null;
				saveGame.Save(alleyDateTime.Now().Ticks, "data.alley?tag=LTP");
				saveGame.Save(playerModel, "data.alley?tag=PL");
				var path = Application.persistentDataPath + "/" + "playerdata.flatbuffers";
				// These casts need the injected objects to be the concrete PlayerData and
				// WeaponAndAbilityCollection; any other implementation throws here.
				SaveManager.SaveData<PlayerData, PlayerSaveData>(path, (PlayerData)playerModel);
				var weaponAndAbilityPath = Application.persistentDataPath + "/" + "weaponandability.flatbuffers";
				SaveManager.SaveData<WeaponAndAbilityCollection, WeaponNAbilitySaveData>(weaponAndAbilityPath, (WeaponAndAbilityCollection)weaponAndAbilityData);
				alleyDateTime.SetLastTimeRemain();
				PlayerPrefs.SetInt("player_level", playerModel.Detail.level);
				// PlayerPrefs stores only int, float and string values, so the lifetime gas is
				// kept in its string form.
				PlayerPrefs.SetString("player_gas", playerModel.Detail.totalLifeTimeGas.ToString());
				Debug.Log("last pause time :" + alleyDateTime.Now().Ticks);
				AlleyDateTime.WriteTimestamp(alleyDateTime.Now());
				var roomCollectionData = new RoomDataCollection();
				var collectionData = roomCollectionData.data;
				for (var i = 0; i < roomViewModeCollection.Count; i++)
				{
					if (roomViewModeCollection[i].model.IsUnlocked)
					{
						if (!roomViewModeCollection[i].model.AutoCollectProduction)
						{
							roomCollectionWithoutAutoProduction.Add(roomViewModeCollection[i].model);
						}
						else
						{
							roomCollectionWithAutoProduction.Add(roomViewModeCollection[i].model);
						}
					}
					else
					{
						if (firstLockedRoom == null)
						{
							firstLockedRoom = roomViewModeCollection[i].model;
						}
					}
					// The ID is copied from Info before the cast so each serialized room carries
					// it; the cast throws for a model that is not a RoomData.
					roomViewModeCollection[i].model.ID = roomViewModeCollection[i].model.Info.ID;
					collectionData.Add((RoomData)roomViewModeCollection[i].model);

				}
				var pathRoomData = Application.persistentDataPath + "/" + "roomdata.flatbuffers";
				// This file is written even when the collection holds no rooms.
				SaveManager.SaveData<RoomDataCollection, RoomDetailSaveData>(pathRoomData, roomCollectionData);
				ServiceLocator.Get<ButtonEnableData>().Save();
				if (playerModel.Settings.isNotification)
				{
					SetNotification();
				}
			}
			catch (Exception)
			{
			}
		}

		private void SetNotification()
		{
			// Repeats the notification-setting check from Execute and adds a null guard on
			// playerModel.
			if (playerModel != null && playerModel.Settings.isNotification)
			{
				var msg = new string[5];
				msg[0] = ScriptLocalization.Get("TID_NOTI_5");
				msg[1] = ScriptLocalization.Get("TID_NOTI_6");
				msg[2] = ScriptLocalization.Get("TID_NOTI_7");
				msg[3] = ScriptLocalization.Get("TID_NOTI_8");
				msg[4] = ScriptLocalization.Get("TID_NOTI_9");
				// Random.Range with int bounds excludes the upper bound, so one of the five
				// localized texts at indexes 0 to 4 is picked.
				notificationService.ShowMessage(NotificationID.LastFortress.GetHashCode(), msg[UnityEngine.Random.Range(0, msg.Length)], ScriptLocalization.Get("TID_NOTI_10"), ZombieGameConstant.DailyDoubleTime, true);

				if (playerModel.Bonus.IsApplyFogAway)
				{
					notificationService.ShowMessage(NotificationID.RadioActive.GetHashCode(), ScriptLocalization.Get("TID_NOTI_3"), ScriptLocalization.Get("TID_NOTI_11"), playerModel.Bonus.FogAwayTimeRemain, false);
				}

				if (playerModel.Detail.makingCoffeeTimeCountDown > 5)
				{
					notificationService.ShowMessage(NotificationID.CoffeTime.GetHashCode(), ScriptLocalization.Get("TID_NOTI_2"), ScriptLocalization.Get("TID_NOTI_12"), playerModel.Detail.makingCoffeeTimeCountDown, false);
				}

				if (playerModel.Detail.luckySpinOfferTimeRemain > 10)
				{
					notificationService.ShowMessage(NotificationID.LuckyTime.GetHashCode(), ScriptLocalization.Get("TID_NOTI_1"), ScriptLocalization.Get("TID_NOTI_13"), playerModel.Detail.luckySpinOfferTimeRemain, false);
				}

				// The wait left is FreeNormalChest minus the whole seconds since
				// lastTimeGetFreeChest. With 3600 and 1000 seconds elapsed, the notice is set 2600
				// ahead; none is set once the wait has passed.
				var totalTimeElapsed = AlleyDateTime.NowTicks() - playerModel.Detail.lastTimeGetFreeChest;
				var totalRemainTime = ZombieGameConstant.FreeNormalChest - (Convert.ToInt32(TimeSpan.FromTicks(totalTimeElapsed).TotalSeconds));

				if (totalRemainTime > 0)
				{
					notificationService.ShowMessage(NotificationID.FreeChest.GetHashCode(), ScriptLocalization.Get("TID_NOTI_15"), string.Empty, totalRemainTime, false);
				}
			}
		}
	}

	public class PlayerLevelUpCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerModel { get; set; }

		public override void Execute()
		{
			// Raises at most one level per run, however far noOfTap exceeds nextLevelExp.
			if (playerModel.Detail.noOfTap >= playerModel.Detail.nextLevelExp)
			{

				PlayerDetail playerDetail = playerModel.Detail;
				ISoundEngine soundEngine = ServiceLocator.Get<ISoundEngine>();
                soundEngine.PlaySFX(SoundFxName.LEVEL_UP, false, 1f);
				// Taps reset to 0 rather than carrying over: with nextLevelExp 100 and 130 taps,
				// the 30 extra taps are dropped.
				playerDetail.noOfTap = 0;
				playerDetail.level = playerDetail.level + 1;
				playerDetail.nextLevelExp = ZombieMath.NextLevelExp(playerDetail.level + 1, playerModel.OtherInfo.LifeTimeZombiesKilled, 50);

				// This is checked after the increment, so reaching level 10 also earns the larger
				// reward.
				if (playerModel.Detail.level % 10 == 0) //lvl 20 30 40 50
				{
					ServiceLocator.Get<SignalManager>().changeDiamondSignal.Dispatch((BigDouble)ServiceLocator.Get<FFDiamondConfig>().RewardOnEach10Level);
				}
				else
				{
					ServiceLocator.Get<SignalManager>().changeDiamondSignal.Dispatch((BigDouble)ServiceLocator.Get<FFDiamondConfig>().RewardOnEachLevel);
				}
				dispatcher.Dispatch(GameEvent.PlayerLevelUp);
			}
		}
	}
}
