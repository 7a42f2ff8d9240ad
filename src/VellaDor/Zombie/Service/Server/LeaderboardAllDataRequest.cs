/*
 * Defines a GET request for the scores of one leaderboard, by ID, and a response that can copy
 * them into a SeasonData.
 */
using System.Collections.Generic;
using VellaDor.HTTP;
using VellaDor.Utils;
using UnityEngine;

namespace VellaDor.Zombie.Service.Server
{
	public class LeaderboardAllDataRespone : BaseResponse
	{
		public LeaderboardAllDataRespone()
		{
		}
		public string statusCode{ get; set; }

		public int code { get; set; }

		public LeaderBoardDatasMessage message { get; set; }
        
		/// <summary>
		/// Sets count from message.Count and replaces users with a fresh list holding one UserData
		/// per score, filling only total; an empty Leaderboards list gives an empty users list.
		/// </summary>
		public void SetData(SeasonData seasonData,int rank)
		{
			seasonData.count = message.Count;
			seasonData.users = new List<UserData> ();
			foreach(int score in message.Leaderboards)
			{
				UserData score1 = new UserData ();
                score1.total = score;
				seasonData.users.Add (score1);
			}
		}
	}

	public class LeaderboardAllRequest : BaseRequest<LeaderboardAllDataRespone,LeaderboardAllRequest>
	{
		string leaderboardId;
		public LeaderboardAllRequest(string leaderboardId)
		{
			this.leaderboardId = leaderboardId;
		}

		public override void BeforeSend()
		{
		}

		public override string Route
		{
			get
			{
				// Logs the route each time it is read.
				Debugger.Log ("leaderboarddata/" + leaderboardId);
				return "leaderboarddata/" + leaderboardId;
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
}
