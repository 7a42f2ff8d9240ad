using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The season state the server answers with after a score is pushed. Times are ticks.
	/// </summary>
	[Serializable]
	public class LeaderboadPushData
	{
		public int rank;
		public int leagueId;
		public int seasonId;
		public long currentDay;
		public long nextTime;
		public string seasonName;
		public string banner;
		public string backGround;
		public int oldSeasonId;
	}
}
