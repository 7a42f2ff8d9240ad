using System;
using System.Collections.Generic;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The number of leaderboards in a season and the player totals of each.
	/// </summary>
	[Serializable]
	public class SeasonData
	{
		public int count;
		public List<UserData> users;

		public SeasonData ()
		{
			users = new List<UserData> ();
		}
	}
}
