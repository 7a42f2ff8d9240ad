/*
 * Ends a projectile's flight. It stops the projectile and applies its hit, then may place an
 * explosion that is removed a second later, plays the impact sound, and finally returns the
 * projectile to the pool. Both the flying and the stationary state hand on to it.
 */
using System.Collections;
using UnityEngine;
using VellaDor.StateKit;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Applies the hit, shows the explosion and plays the impact sound, then returns the projectile
    /// to the pool.
    /// </summary>
    public class ReachedTargetState : SKState<BaseProjectile>
    {
        public override void Begin()
        {
            context.projectileState = ProjectileState.Stop;
            context.ReachedTarget();

            if (context.IsExplosionWhenReachTheTarget && context.explosionPrefab != null)
            {
                // With explosionInGround the blast sits at the target's position; without it, or
                // with no target, it sits at the projectile's own position.
                var position = context.explosionInGround && context.target != null ? context.target.transform.position : context.transform.position;
                var explosion = ObjectPool.Spawn(context.explosionPrefab, context.battleRoot);
                explosion.transform.position = position;
                // The removal runs on the battle routine runner, because the projectile that owns
                // this state goes back to the pool at the end of Begin.
                ServiceLocator.Get<IBattleRoutineRunner>().StartCoroutine(RecycleLater(explosion));
            }
            if (context.IsAvailableSoundWhenReachedTarget && !string.IsNullOrEmpty(context.impactSFXName))
                ServiceLocator.Get<ISoundEngine>().PlaySFX(context.impactSFXName, false, 1f);

            // This comes last, so the projectile's position and target are read before it returns
            // to the pool.
            context.gameObject.Recycle();
        }

        IEnumerator RecycleLater(GameObject explosion)
        {
            yield return new WaitForSeconds(1f);
            explosion.Recycle();
        }

        public override void Update(float deltaTime)
        {
        }
    }
}
