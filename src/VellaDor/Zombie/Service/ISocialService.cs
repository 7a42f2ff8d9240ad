using System;
using System.Collections.Generic;

namespace VellaDor.Zombie.Service
{
	/// <summary>
	/// Social login and logout that report success as a bool, friend invites that return a list of
	/// IDs, and profile picture lookup that returns a string.
	/// </summary>
	public interface ISocialService
	{
		void Init();

		void Login(Action<bool> callback);

		void Logout(Action<bool> callback);

		bool IsLogin { get; }
		void InviteFriend(List<string> currentFriendIDs, Action<List< string >> callback);

		void GetProfilePicture( string id, Action< string > callback );
	}
}
