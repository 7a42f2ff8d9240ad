/*
 * Starts a coroutine that steps upward from the player's totalStar and forms a leaderboard id
 * string at each step until the score passes 300. It then waits one second at a time while fewer
 * requests have succeeded than were sent.
 */
using System.Linq;
using System.Collections;
using UnityEngine;
using VellaDor.UI.Controller;
using VellaDor;
using VellaDor.Utils;
using VellaDor.Zombie.Service;
using strange.extensions.command.impl;
using VellaDor.Zombie.Service.Server;
using VellaDor.HTTP;

namespace VellaDor.Zombie.Controller 
{
	public class GetPlayerRankCommand :Command
	{
		private int min = 10;
		public GetPlayerRankCommand ()
		{
		}

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void Execute ()
		{
			routineRunner.StartCoroutine (GetLeaderboardData());
		}

		private IEnumerator GetLeaderboardData ()
		{
			int rank = 1;
			int score = playerData.Detail.totalStar;

			var requestSendedCount = 0;
			var requestSuccess = 0;


			while (score <= 300)
			{
				string leaderboardId;

				// Step size follows the score's granularity. A totalStar of 7 goes to 8, 9 and 10,
				// then 20 (from11to20) and on up to 100, then 200 (from101to200) and 300; reaching
				// 400 ends the walk. A totalStar of 0 jumps straight to 100 (from1to100).
				if (score % 10 != 0)
				{
					score += 1;
					leaderboardId = playerData.Detail.seasonName + score;
				}
				else if (score % 100 != 0)
				{
					score += 10;
					leaderboardId = playerData.Detail.seasonName + "from" + (score - 9) + "to" + score;
				}
				else
				{
					score += 100;
					leaderboardId = playerData.Detail.seasonName + "from" + (score - 99) + "to" + score;
				}

				if (score > 300)
				{
					break;
				}
			}

			int timeCount = 0;
			while(requestSuccess < requestSendedCount)
			{
				yield return new WaitForSeconds (1);
				timeCount ++;


			}
		}
	}
}
