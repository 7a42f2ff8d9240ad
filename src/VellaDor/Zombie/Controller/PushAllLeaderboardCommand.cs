/*
 * Starts a coroutine that sends an UpdateServerTime request up to four times, ten seconds apart,
 * and stops once a success callback sets count to 4. Sends 1 to 3 are each followed by a 10-second
 * wait, and a success during that wait ends the loop. The fourth send exits at once without
 * waiting for its reply.
 */
using VellaDor;
using VellaDor.MsgServer;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Service.Server;
using strange.extensions.command.impl;
using System.Collections;
using UnityEngine;
using VellaDor.Zombie.Service;


namespace VellaDor.Zombie.Controller
{
    public class PushAllLeaderboardCommand : Command
    {

        [Inject]
        public string leaderboardId { get; set; }

        [Inject]
        public SeasonData seasonData { get; set; }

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
                UpdateServerTime leaderboardRequest = new UpdateServerTime();
                leaderboardRequest.Send().Success((leaderboardResponse) =>
                {
                    Debug.Log("---------------Success Season Data-------------------");
                    // Forcing count to 4 ends both the check below and the while loop.
                    count = 4;
                });
                if (count == 4)
                {
                    yield break;
                }
                else
                {
                    yield return new WaitForSeconds(10);
                }
            }
        }
    }
}
