using System.Linq;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Blows every zombie back, away from the gate, by the skill's strength.
    /// </summary>
    public class GustSkill : BaseSkill
    {
        public override void ActiveSkill()
        {
            foreach (var zombie in ServiceLocator.Get<IBattleController>().ZombieCollection.ToList())
                zombie.transform.position -= zombie.movementDirection * ability;
            ServiceLocator.Get<BattleSignalManager>().cameraShakingSignal.Dispatch(1);
        }
    }
}
