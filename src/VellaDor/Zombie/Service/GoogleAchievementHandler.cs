/*
 * Listens on the context dispatcher for progress events. For each event it compares the matching
 * playerData counters with the AchievementValue thresholds and unlocks through the game-play
 * social service. LoadDataSuccess runs every check, so tiers reached before this instance existed
 * are sent after loading. The unlocked set lives only in memory and stops the same ID from being
 * sent twice by this instance.
 */
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Service
{
	/// <summary>
	/// Unlocks the game-service achievements when the player's counters reach the tiers of
	/// AchievementValue: level, unlocked rooms, yolo boosts, watched ads, invited friends and
	/// zombies killed. Each achievement is sent once a session.
	/// </summary>
	public class GoogleAchievementHandler
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject(SocialServiceProvider.GooglePlay)]
		public IGamePlaySocialService gamePlaySocialService { get; set; }

		private HashSet<string> unlocked = new HashSet<string> ();

		/// <summary>
		/// Runs after injection, so dispatcher, playerData and the social service are already set
		/// when the listeners are added.
		/// </summary>
		[PostConstruct]
		public void Init ()
		{
			dispatcher.AddListener (GameEvent.PlayerLevelUp, CheckLevel);
			dispatcher.AddListener (GameEvent.UnlockRoomSuccess, CheckRooms);
			dispatcher.AddListener (GameEvent.YoloBoost, CheckYoloBoost);
			dispatcher.AddListener (GameEvent.VideoAdsFinished, CheckWatchingAds);
			dispatcher.AddListener (GameEvent.AddFriendFinished, CheckFriends);
			dispatcher.AddListener (GameEvent.KilledZombie, CheckZombiesKilled);
			// After a load every check runs, which catches counters that were already past a tier.
			dispatcher.AddListener (GameEvent.LoadDataSuccess, CheckAll);
		}

		void CheckAll ()
		{
			CheckLevel ();
			CheckRooms ();
			CheckYoloBoost ();
			CheckWatchingAds ();
			CheckFriends ();
			CheckZombiesKilled ();
		}

		void CheckLevel ()
		{
			int level = playerData.Detail.level;
			// Each tier is checked on its own, so a jump from below tier 1 to past tier 3 unlocks
			// tiers 1 to 3 in one call.
			Unlock ("REACHING_LEVEL_1", level >= AchievementValue.REACHING_LEVEL_1);
			Unlock ("REACHING_LEVEL_2", level >= AchievementValue.REACHING_LEVEL_2);
			Unlock ("REACHING_LEVEL_3", level >= AchievementValue.REACHING_LEVEL_3);
			Unlock ("REACHING_LEVEL_4", level >= AchievementValue.REACHING_LEVEL_4);
			Unlock ("REACHING_LEVEL_5", level >= AchievementValue.REACHING_LEVEL_5);
		}

		void CheckRooms ()
		{
			Unlock ("MAX_ROOM", playerData.Detail.totalRoomIDUnlocked >= AchievementValue.MAX_ROOM);
		}

		void CheckYoloBoost ()
		{
			Unlock ("TOTAL_YOLO_BOOST_USED", playerData.OtherInfo.TotalYoloBoostUsed >= AchievementValue.TOTAL_YOLO_BOOST_USED);
		}

		void CheckWatchingAds ()
		{
			int times = playerData.OtherInfo.WatchingAdsTimes;
			Unlock ("WATCHING_ADS_TIMES_1", times >= AchievementValue.WATCHING_ADS_TIMES_1);
			Unlock ("WATCHING_ADS_TIMES_2", times >= AchievementValue.WATCHING_ADS_TIMES_2);
		}

		void CheckFriends ()
		{
			int friends = playerData.Detail.totalFriends;
			Unlock ("TOTAL_INVITED_FRIENDS_1", friends >= AchievementValue.TOTAL_INVITED_FRIENDS_1);
			Unlock ("TOTAL_INVITED_FRIENDS_2", friends >= AchievementValue.TOTAL_INVITED_FRIENDS_2);
		}

		void CheckZombiesKilled ()
		{
			int killed = playerData.OtherInfo.LifeTimeZombiesKilled;
			Unlock ("LIFE_TIME_ZOMBIES_KILLED_1", killed >= AchievementValue.LIFE_TIME_ZOMBIES_KILLED_1);
			Unlock ("LIFE_TIME_ZOMBIES_KILLED_2", killed >= AchievementValue.LIFE_TIME_ZOMBIES_KILLED_2);
		}

		/// <summary>
		/// HashSet.Add returns false for an ID that is already present, so the service is called at
		/// most once per ID. An unreached tier is never recorded and can still unlock later.
		/// </summary>
		void Unlock (string achievementID, bool reached)
		{
			if (reached && unlocked.Add (achievementID)) {
				gamePlaySocialService.UnlockAchievement (achievementID);
			}
		}
	}
}
