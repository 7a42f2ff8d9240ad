/*
 * A bolt that does not travel. Spawn solves a ballistic arc toward the moving target, places the
 * bolt at the returned fvelocity point and rotates it relative to the weapon's fire position. Fly
 * does nothing. ReachedTarget applies splash and critical damage using the weapon's properties
 * rather than the stored critical rate.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using FTS;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class ThunderBoltProjectile : BaseProjectile
    {
        IBattleController battleController;

        public override void Spawn()
        {
            battleController = ServiceLocator.Get<IBattleController>();
            Vector3 fpos;
            float fgravity;
            Vector3 fvelocity;
            // The target lead is its movement direction times its current speed, and the height -5
            // is absolute. The result is used whether or not solved is true.
            var solved = fts.solve_ballistic_arc_lateral(transform.position, speed * 10, targetPosition, target.currentSpeed * target.movementDirection, -5, out fpos, out fgravity, out fvelocity);

            transform.eulerAngles = Vector3.zero;
            this.transform.position = new Vector3(fvelocity.x, fvelocity.y, 0);
            // The angle is measured between fvelocity and the weapon position shifted by the fire
            // offset. When fvelocity is at or above the weapon's height, it becomes 180 minus the
            // angle, so 40 becomes 140.
            var angle = MathLib.SmallAngleInSquareTriangle(fvelocity, weapon.transform.position + BattleConstant.FIRE_POSITION_OFFSET);

            if (fvelocity.y >= weapon.transform.position.y)
            {
                angle = (180 - angle);
            }
            transform.eulerAngles = new Vector3(0, 0, angle);
        }

        /*
         * 1) spawn
         * 2)fly
         * 3)reached target
         */
        public override void Fly(float deltalTime)
        {

        }

        public override void ReachedTarget()
        {
            if (target != null && target.IsAlive)
            {
                // Splash applies only when AreaDamageRange exceeds 0.5. Other zombies whose x lies
                // within that range of the target, bounds inclusive, take non-critical damage, and
                // the target is left out so it is hit exactly once below.
                if (weapon.Properties.AreaDamageRange > 0.5f)
                {
                    for (int i = 0; i < battleController.ZombieCollection.Count; i++)
                    {
                        if (battleController.ZombieCollection[i].transform.position.x <= target.transform.position.x + weapon.Properties.AreaDamageRange
                            && battleController.ZombieCollection[i].transform.position.x >= target.transform.position.x - weapon.Properties.AreaDamageRange
                            && battleController.ZombieCollection[i] != target)
                        {
                            battleController.ZombieCollection[i].TakeDamage(weapon, damage, false);
                        }
                    }
                }
                // Random.value lies in [0,1], so a critical rate of 0.25 crits about a quarter of
                // the time and multiplies damage by CRITICAL_DAMAGE_FACTOR.
                float ratio = UnityEngine.Random.value;
                if (ratio < weapon.Properties.CriticalRate)
                {
                    target.TakeDamage(weapon, damage * BattleConstant.CRITICAL_DAMAGE_FACTOR, true);
                }
                else
                {
                    target.TakeDamage(weapon, damage, false);
                }
            }
        }
    }
}
