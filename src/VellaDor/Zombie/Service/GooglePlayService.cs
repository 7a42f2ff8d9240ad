// Plain stand-in for the outside game-play sign-in service: one local player (the device's id, which the game takes as its PlayerID), signed in from the start and announced once the game has loaded; no friends, nothing shown.
using System;
using System.Collections.Generic;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Service
{
	public class GooglePlayService : IGamePlaySocialService
	{
		public GooglePlayService()
		{
			ServiceLocator.Set<IGamePlaySocialService>(this);
		}

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public bool IsLogin { get { return true; } }

		/// <summary>
		/// Announces the signed-in player (LoginToGameService) when the game has loaded.
		/// </summary>
		[PostConstruct]
		public void AnnounceWhenLoaded()
		{
			dispatcher.AddListener(GameEvent.LoadDataSuccess, () => dispatcher.Dispatch(GameEvent.LoginToGameService));
		}

		public void Init()
		{
		}

		/// <summary>
		/// The local player is already signed in.
		/// </summary>
		public void Login(Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}

		public void Logout(Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}

		/// <summary>
		/// No friends: no invite is sent, so the callback never runs.
		/// </summary>
		public void InviteFriend(List<string> currentFriendIDs, Action<List<string>> callback)
		{
		}

		public void GetProfilePicture(string id, Action<string> callback)
		{
		}

		public void ShowAchievement()
		{
		}

		public void UnlockAchievement(string achievementID)
		{
		}
	}
}
