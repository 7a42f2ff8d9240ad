/*
 * Fetches the full leaderboard for the injected leaderboardId on a coroutine started by the
 * routine runner, so Execute returns at once. Each pass sends a LeaderboardAllRequest. A success
 * that carries a message fills a new SeasonData, stores it on the player's detail as
 * currentTotalUserData and dispatches a completion event through the SignalManager rather than the
 * injected dispatcher.
 */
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
	public class GetAllLeaderboardCommand :Command
	{
		public GetAllLeaderboardCommand ()
		{
		}
		[Inject]
		public string leaderboardId { get; set;}
		[Inject]
		public ITotalLeaderboardData totalLeaderboardData { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void Execute ()
		{
			Debug.Log ("get leader board data user");
			routineRunner.StartCoroutine (GetLeaderboardData(playerData, leaderboardId));

		}

		private IEnumerator GetLeaderboardData (IPlayerData playerData, string leaderboardId)
		{
			var count = 0;
			LeaderboardAllRequest leaderboardRequest;
			// At most four sends go out, one second apart. A usable response sets count to 4,
			// which ends the loop either at the check below or at the loop condition.
			while(count<4)
			{
				count += 1;
				leaderboardRequest = new LeaderboardAllRequest (leaderboardId);
				leaderboardRequest.Send().Success((LeaderboardAllDataRespone leaderboardResponse)=>{

					// A response with a null message leaves count unchanged, so the next pass
					// sends the request again.
					if(leaderboardResponse.message == null)
					{
						Debug.Log("=.==.=.=====.=.==.");
						return;
					}
					SeasonData list = new SeasonData();
					int score = 1;
					leaderboardResponse.SetData(list, score);
					playerData.Detail.currentTotalUserData = list;
					// When checkLoadRewards is true this raises LoadAllLeaderboardSuccess; when it
					// is false it raises LoadAllLeaderboardRewardSuccess.
					if(playerData.Detail.checkLoadRewards)
					{
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch (GameEvent.LoadAllLeaderboardSuccess);
					}
					else
					{
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch (GameEvent.LoadAllLeaderboardRewardSuccess);
					}

					count = 4;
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
