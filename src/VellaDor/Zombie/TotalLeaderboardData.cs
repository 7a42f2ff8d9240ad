using System.Collections.Generic;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The leaderboards fetched from the server, kept by key until the next fetch.
	/// </summary>
	public class TotalLeaderboardData : ITotalLeaderboardData
	{
		public Dictionary<int, LeaderboadData> listLeaderboadData { get; set; }

		public Dictionary<int, List<ScoreData>> listScore { get; set; }

		public TotalLeaderboardData()
		{
			listLeaderboadData = new Dictionary<int, LeaderboadData>();
			listScore = new Dictionary<int, List<ScoreData>>();
		}
	}
}
