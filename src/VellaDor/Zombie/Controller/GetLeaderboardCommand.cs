/*
 * Fetches a page of leaderboard scores for the player's league on a coroutine and merges them into
 * the player's listUserLeaderBoard, skipping ids it already holds. A request is sent again up to
 * four times, one second apart, until a response with a message arrives. Which event then goes out
 * through the SignalManager depends on checkLoadData.
 */
using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using VellaDor.UI.Controller;
using VellaDor;
using VellaDor.Utils;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.Common;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Service.Server;
using VellaDor.HTTP;

namespace VellaDor.Zombie.Controller 
{
	public class GetLeaderboardCommand :Command
	{
		public GetLeaderboardCommand ()
		{
		}

		[Inject]
		public int score{ get; set;}
		[Inject]
		public int leagueId{ get; set;}
		[Inject]
		public string status{ get; set;}
		[Inject]
		public ITotalLeaderboardData totalLeaderboardData { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public override void Execute ()
		{
			Debug.Log ("get leader board data from " + score + " to " + status);
			// The injected leagueId is overwritten here, so the request always uses the league
			// stored on the player's detail.
			leagueId = playerData.Detail.leagueId;
			Debug.Log ("get leagueId " + leagueId);
			routineRunner.StartCoroutine (GetLeaderboardData(playerData, score, leagueId, status));

		}

		private IEnumerator GetLeaderboardData (IPlayerData playerData, int score, int leagueId, string status)
		{
			
			var count = 0;
			LeaderboardRequest leaderboardRequest;
			while(count<4)
			{
				count += 1;
				leaderboardRequest = new LeaderboardRequest (score, leagueId, status);
				leaderboardRequest.Send().Success((LeaderboardDataRespone leaderboardResponse)=>{

					if(leaderboardResponse.message == null)
					{
						Debug.Log("=.==.=.=====.=.==. fail fail");
						return;
					}
					LeaderboadData list = new LeaderboadData();
					leaderboardResponse.SetData(list);
					// Entries are merged by id. With ids a and b already stored and a response of
					// b and c, only c is appended, and new entries keep the response's order.
					for(int i = 0; i<list.scores.Count; i++)
					{
						var scoreData = list.scores[i];
						if(playerData.Detail.listUserLeaderBoard.Exists(obj => obj.id.Equals(scoreData.id)))
						{
							continue;
						}
						playerData.Detail.listUserLeaderBoard.Add(scoreData);
					}

					// Setting count to 4 stops any further sends once this pass finishes.
					count = 4;
					// When checkLoadData is true this raises LoadLeaderboardSuccess, otherwise
					// LoadingSuccess.
					if(playerData.Detail.checkLoadData)
					{
						
						Debug.Log ("LoadLeaderboardSuccess");
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch (GameEvent.LoadLeaderboardSuccess);
					}
					else
					{
						Debug.Log ("LoadingSuccess");
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch (GameEvent.LoadingSuccess);
					}
				});
				if(count == 4)
				{
					yield break;
				}
				yield return new WaitForSeconds (1);
			}
		}
	}
}
