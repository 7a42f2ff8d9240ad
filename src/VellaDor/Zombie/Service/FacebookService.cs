// Plain stand-in for the outside social network sign-in service: never signed in, no friends.
using System;
using System.Collections.Generic;

namespace VellaDor.Zombie.Service
{
	public class FacebookService : ISocialService
	{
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
	}
}
