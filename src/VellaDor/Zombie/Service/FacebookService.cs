// Plain stand-in for the outside social network sign-in service: never signed in, no friends; an invite is answered at once with no new friend.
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
		/// No friend accepts: the callback gets an empty list at once.
		/// </summary>
		public void InviteFriend(List<string> currentFriendIDs, Action<List<string>> callback)
		{
			callback(new List<string>());
		}

		public void GetProfilePicture(string id, Action<string> callback)
		{
		}
	}
}
