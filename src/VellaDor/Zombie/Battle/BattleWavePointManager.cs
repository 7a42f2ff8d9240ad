/*
 * Registers itself with the service locator on Awake and hands out a random path from its
 * serialized list.
 */
using System.Collections.Generic;
using UnityEngine;
using FTS;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class BattleWavePointManager : MonoBehaviour
    {
        public List<SWS.BezierPathManager> pathManager;
        


        void Awake()
        {
            ServiceLocator.Set<BattleWavePointManager>(this);
        }

        public SWS.BezierPathManager GetRandomPath()
        {
            // The integer Random.Range excludes its upper bound, so any index from 0 to Count-1
            // can be picked.
            return pathManager[Random.Range(0, pathManager.Count)];
        }
    }
}
