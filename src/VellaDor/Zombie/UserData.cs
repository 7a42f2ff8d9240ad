using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// How many players one leaderboard holds.
	/// </summary>
	[Serializable]
	public class UserData
	{
		public int total;
	}
}
