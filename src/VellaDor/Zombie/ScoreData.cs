using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// One player's place on a leaderboard.
	/// </summary>
	[Serializable]
	public class ScoreData
	{
		public string name;
		public string id;
		public int rank;
		public int score;
	}
}
