using System;
using System.Collections.Generic;

namespace VellaDor.Zombie
{
	/// <summary>
	/// One leaderboard as the server returned it.
	/// </summary>
	[Serializable]
	public class LeaderboadData
	{
		public List<ScoreData> scores;

		public LeaderboadData ()
		{
			scores = new List<ScoreData> ();
		}
	}
}
