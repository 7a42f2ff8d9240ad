// Plain stand-in for the outside game-play sign-in service: never signed in, no friends, nothing shown.
using System;
using System.Collections.Generic;
using VellaDor.Utils;

namespace VellaDor.Zombie.Service
{
	public class GooglePlayService : IGamePlaySocialService
	{
		public GooglePlayService()
		{
			ServiceLocator.Set<IGamePlaySocialService>(this);
		}

		public bool IsLogin { get { return false; } }

		public void Init()
		{
		}

		/// <summary>
		/// Sign-in always fails.
		/// </summary>
		public void Login(Action<bool> callback)
		{
			if (callback != null)
				callback(false);
		}

		public void Logout(Action<bool> callback)
		{
			if (callback != null)
				callback(true);
		}

		/// <summary>
		/// Without a signed-in player no invite is sent, so the callback never runs.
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
