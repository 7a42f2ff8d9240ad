/*
 * Sends its game object back to the object pool once it has accumulated LifeTime of manager-driven
 * time. The count restarts on each enable, so a reused pooled object starts from zero.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using UnityEngine;

namespace VellaDor.Utilities
{
    public class ParticleAutoSpawn : TimeScaleIndependentUpdate
    {
        private float time;
        public float LifeTime = 4;
        
        private void OnEnable()
        {
            time = 0;
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            // Time adds up the manager's steps, so LifeTime 4 takes about 200 updates at
            // BattleSpeed 1 and about 100 at BattleSpeed 2.
            time += deltaTime;
            
            if (time > LifeTime)
            {
                // Uses the battle controller's pool bin only when a controller is registered, so
                // the object can also be recycled outside a battle.
                if (ServiceLocator.IsSet<IBattleController>())
                {
                    ObjectPool.Recycle(gameObject, ServiceLocator.Get<IBattleController>().PoolBin);
                }
                else
                {
                    ObjectPool.Recycle(gameObject);
                }
            }
        }
    }
}
