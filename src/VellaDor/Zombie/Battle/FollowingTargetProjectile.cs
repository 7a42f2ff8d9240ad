/*
 * Homes in on its target by covering a fraction of the remaining gap each frame. Spawn and
 * ReachedTarget do nothing.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class FollowingTargetProjectile : BaseProjectile
    {
        public override void Spawn()
        {

        }

        public override void Fly(float deltaTime)
        {
            if (this.target != null)
            {

                // Using deltaTime as t, a 0.02-second frame covers 2% of the gap, so the
                // projectile slows as it closes in.
                this.transform.position = Vector3.Lerp(this.transform.position, this.target.transform.position, deltaTime);

            }
        }

        public override void ReachedTarget()
        {

        }
    }
}
