/*
 * Defines the leaderboard requests and the message types their responses deserialize into.
 * LeaderboardRequest fetches scores for a given score, league ID and status, and
 * LeaderboardDataRespone copies them into a LeaderboadData as ScoreData entries.
 * LeaderboardPushDataRequest posts the player's ID, name and summed season stars, and
 * LeaderboardDataReponse copies the returned rank, league and season details into a
 * LeaderboadPushData.
 */
using System;
using System.Collections.Generic;
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
	public class LeaderboardDataRespone : BaseResponse
	{
		public LeaderboardDataRespone()
		{
		}
		public string statusCode{get;set;}
		public int code{get;set;}

		public LeaderBoardMessage message{get;set;}
        
		/// <summary>
		/// Replaces any existing scores with one ScoreData per User in message.Scores, in the order
		/// received, copying name, player ID, rank and score.
		/// </summary>
		public void SetData(LeaderboadData leaderBoardData)
		{
			leaderBoardData.scores = new List<ScoreData> ();
			foreach(User user in message.Scores)
			{
				ScoreData score = new ScoreData ();
				score.name = user.Name;
				score.id = user.PlayerId;
				score.rank = user.Rank;
				score.score = user.Score;
				leaderBoardData.scores.Add (score);
			}
		}
	}

	public class LeaderboardRequest : BaseRequest<LeaderboardDataRespone,LeaderboardRequest>
	{
		int score;
		int leagueId;
		string status;
		public LeaderboardRequest(int score,int leagueId,string status)
		{
			this.score = score;
			this.leagueId = leagueId;
			this.status = status;
		}

		public override void BeforeSend()
		{
		}

		public override string Route
		{
			get
			{
				// Path segments come in the order score, league, status; for score 120, league 3
				// and status open the route is leaderboarddata/120/3/open.
				return "leaderboarddata/"+score.ToString()+"/"+leagueId.ToString()+"/"+status;
			}
		}
		public override HTTPMethods Method
		{
			get
			{
				return HTTPMethods.GET;
			}
		}
	}

    [Serializable]
    public class PlayerScore
    {
        public PlayerScore()
        {
        }
        public string Name { get; set; }
        public int Rank { get; set; }
        public int Score { get; set; }
    }
    /// <summary>
    /// One entry of LeaderBoardMessage.Scores, read field by field in
    /// LeaderboardDataRespone.SetData.
    /// </summary>
    public class User 
    {
        public string PlayerId;
        public string Name;
        public int Rank;
        public int Score;
    }
    [Serializable]
    public class LeaderBoardMessage
    {
        /// <summary>
        /// Starts Scores empty, so a message built without scores iterates nothing instead of
        /// failing on null.
        /// </summary>
        public LeaderBoardMessage()
        {
            Scores = new List<User>();
        }
        public List<User> Scores { get; set; }

    }
    [Serializable]
    public class LeaderBoardPushMessage
    {
        public LeaderBoardPushMessage()
        {
            
        }
        public int Rank { get; set; }
        public int LeagueId { get; set; }
        public int SeasonId { get; set; }
        public long CurrentTime { get; set; }
        public long NextTime { get; set; }
        public string SeasonName { get;  set; }
        public string Banner { get;  set; }
        public string BackGround { get;  set; }
        public int OldSeasonId { get; set; }
        public int OldSeasonLeague { get; set; }
        public string OldSeasonName { get; set; }
        public string OldSeasonRank { get; set; }
        
    }
    [Serializable]
    public class LeaderBoardDatasMessage
    {
        public LeaderBoardDatasMessage()
        {
            // Starts Leaderboards empty, so LeaderboardAllDataRespone.SetData sees no scores
            // rather than null when none are set.
            Leaderboards = new List<int>();
        }
        public int Count { get; set; }
        public List<int> Leaderboards { get; set; }
    }
    public class LeaderboardDataReponse : BaseResponse
    {
        public string statusCode;
        public int code;
        public LeaderBoardPushMessage message;

        public LeaderboardDataReponse()
        {
        }
        /// <summary>
        /// Copies rank, league, season, the two times, season name, banner, background and old
        /// season ID into the target; CurrentTime lands in currentDay.
        /// </summary>
        public void SetData(LeaderboadPushData leaderBoardPushData)
        {
			leaderBoardPushData.rank = message.Rank;
			leaderBoardPushData.leagueId = message.LeagueId;
			leaderBoardPushData.seasonId = message.SeasonId;
			leaderBoardPushData.currentDay = message.CurrentTime;
			leaderBoardPushData.nextTime = message.NextTime;	
            leaderBoardPushData.seasonName = message.SeasonName;
            leaderBoardPushData.banner = message.Banner;
			leaderBoardPushData.backGround = message.BackGround;
            leaderBoardPushData.oldSeasonId = message.OldSeasonId;
        }
    }

	public class LeaderboardPushDataRequest : BaseRequest<LeaderboardDataReponse,LeaderboardPushDataRequest>
	{
		

		public LeaderboardPushDataRequest()
		{
		}

		/// <summary>
		/// Values are read from the player data reached through ServiceLocator at send time, so the
		/// posted star total reflects the state when the request is sent, not when it was
		/// constructed.
		/// </summary>
		public override void BeforeSend()
		{
			string userId = ServiceLocator.Get<SignalManager>().playerData.OtherInfo.PlayerID;
			this.AddField("userId",userId);
			this.AddField("userName",ServiceLocator.Get<SignalManager>().playerData.Detail.playerName);
			this.AddField("userScore",getTotalStar());
		}

		/// <summary>
		/// Sums every entry of seasonWaveStar; for stars 3, 2 and 0 it returns 5, and an empty list
		/// returns 0.
		/// </summary>
		public int getTotalStar()
		{
			int numberOfWave = ServiceLocator.Get<SignalManager>().playerData.Detail.seasonWaveStar.Count;
			int totalStar = 0;
			for (int i = 0; i < numberOfWave; i++) 
			{
				totalStar = totalStar + ServiceLocator.Get<SignalManager>().playerData.Detail.seasonWaveStar [i];
			}
			return totalStar;
		}

		protected override bool RequireAuthorization
		{
			get
			{
				return false;
			}
		}
		public override string Route
		{
			get
			{
				return "leaderboarddata";
			}
		}
		public override HTTPMethods Method
		{
			get
			{
				return HTTPMethods.POST;
			}
		}
	}
}
