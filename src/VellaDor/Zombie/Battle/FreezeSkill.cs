using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Stops every zombie on the field for the active time; each then walks on at its own speed.
    /// </summary>
    public class FreezeSkill : BaseSkill
    {
        public override void ActiveSkill()
        {
            var frozen = ServiceLocator.Get<IBattleController>().ZombieCollection.ToDictionary(e => e, e => e.currentSpeed);
            foreach (var zombie in frozen.Keys)
                zombie.currentSpeed = 0;
            ServiceLocator.Get<IBattleRoutineRunner>().StartCoroutine(Unfreeze(frozen));
        }

        IEnumerator Unfreeze(Dictionary<BaseZombieEntity, float> frozen)
        {
            yield return ServiceLocator.Get<IBattleRoutineRunner>().TimeScaleIndependentWaitForSeconds(activeTime);
            foreach (var pair in frozen)
                pair.Key.currentSpeed = pair.Value;
        }
    }
}
