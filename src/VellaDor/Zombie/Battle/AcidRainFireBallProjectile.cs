/*
 * A fireball that flies in a straight line at 30 units per second from its spawn point to a fixed
 * point, then spawns the main acid-rain projectile there with the same weapon. Spawn sets the
 * target, lifetime and direction, Fly moves along that direction each frame, and ReachedTarget
 * hands off to the pooled prefab.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class AcidRainFireBallProjectile : BaseProjectile
    {
        public BaseProjectile mainProjectilePrefab;
        Vector3 direction;
        public override void Fly(float deltaTime)
        {
            this.transform.position += (direction) * deltaTime * 30f;
        }

        public override void Spawn()
        {
            targetPosition = new Vector3(-17f, 20, -2);

            transform.position = new Vector3(transform.position.x, transform.position.y, -2);
            // Lifetime is the travel time at the same 30 used in Fly, so a 60-unit distance gives
            // 2 seconds.
            timeAlive = Vector3.Distance(transform.position, targetPosition) / 30f;

            direction = (targetPosition - transform.position).normalized;

            ServiceLocator.Get<ISoundEngine>().PlaySFX("SFX_acid_rain_fireball", false, 1f);
        }

        public override void ReachedTarget()
        {
            BaseProjectile groundExplosion = ObjectPool.Spawn(mainProjectilePrefab, battleRoot, targetPosition).GetComponent<BaseProjectile>();
            groundExplosion.InitialToFly(null, 2f, 4f, weapon);
        }
    }
}
