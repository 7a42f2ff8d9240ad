/*
 * Sends a leaderboard push request from a coroutine and retries every five seconds. On a reply
 * with a message, it copies the returned season, league, rank, timing and art fields into the
 * player detail held by SignalManager. If the season id changed, it first archives the previous
 * season. It then dispatches one of two success events depending on isPushScore. Setting count to
 * 4 in the callback is what stops the retries.
 */
using VellaDor;
using VellaDor.MsgServer;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service.Server;
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;
using VellaDor.Zombie.Service;


namespace VellaDor.Zombie.Controller
{
	public class PushLeaderboardCommand : Command
	{
		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		public override void Execute()
		{
			routineRunner.StartCoroutine(PushLeaderboardData());
		}

		private IEnumerator PushLeaderboardData()
		{
			int count = 0;
			while (count < 4)
			{
				count++;
				LeaderboardPushDataRequest leaderboardRequest = new LeaderboardPushDataRequest();
				leaderboardRequest.Send().Success((leaderboardResponse) =>
				{
					// A reply without a message leaves count unchanged, so the coroutine keeps
					// retrying.
					if (leaderboardResponse.message == null)
					{
						Debug.Log("=.==.=.=====.=.==. ");
						return;
					}
					Debug.Log("---------------Success-------------------");
					LeaderboadPushData seasonData = new LeaderboadPushData();
					leaderboardResponse.SetData(seasonData);

					var _playerDetail = ServiceLocator.Get<SignalManager>().playerData.Detail;
                    Debugger.Log("current id : " + _playerDetail.seasonId);
                    Debugger.Log("current league : " + _playerDetail.leagueId);
                    Debugger.Log("current name : " + _playerDetail.oldSeasonName);
                    Debugger.Log("current rank : "  + _playerDetail.oldRank);
					//reset rank
					if ((seasonData.seasonId != _playerDetail.seasonId) && _playerDetail.seasonId != -1)
					{
						// This runs only when the server's season differs from a stored id that is
						// not -1. The current season's name, rank, league, stars and id move into
						// the old fields, and wave progress restarts at 1 with empty star and
						// reward lists.
						_playerDetail.isPushingLeaderboard = true;
						_playerDetail.isChangeVer = true;
						_playerDetail.oldSeasonName = _playerDetail.curSeasonName;
						_playerDetail.oldRank = _playerDetail.currentRank;
						_playerDetail.oldLeagueId = _playerDetail.leagueId;
						_playerDetail.oldSeasonScore = _playerDetail.totalStar;
						_playerDetail.oldSeasonId = _playerDetail.seasonId;
						_playerDetail.currentSeasonWave = 1;
						_playerDetail.currentChooseWave = 1;
						_playerDetail.seasonWaveStar = new System.Collections.Generic.List<int>();
						_playerDetail.listTotalRewards = new System.Collections.Generic.List<int>();
					}
					_playerDetail.curSeasonName = seasonData.seasonName;
					_playerDetail.leagueId = seasonData.leagueId;
					_playerDetail.currentRank = seasonData.rank;
					_playerDetail.seasonNameHeader = seasonData.seasonName;
					_playerDetail.seasonId = seasonData.seasonId;
					_playerDetail.currentTime = seasonData.currentDay;
					_playerDetail.nextTime = seasonData.nextTime;
					_playerDetail.banner = seasonData.banner;
					_playerDetail.background = seasonData.backGround;
					_playerDetail.isPushingLeaderboard = false;

					if (ServiceLocator.Get<SignalManager>().playerData.Detail.isPushScore)
					{
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.PushAllLeaderboardSuccess);
					}
					else
					{

						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.PushAllLeaderboardSuccessful);
					}
					count = 4;
				});

				// After the third send, NoCallBack is dispatched and the coroutine ends without
				// waiting, unless that send's success already ran and set count to 4. So no more
				// than three requests go out.
				if (count == 3)
				{
					ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.NoCallBack);
					yield break;
				}

				if (count == 4)
				{
					yield break;
				}
				else
				{
					yield return new WaitForSeconds(5);
				}
			}
		}
	}
}
