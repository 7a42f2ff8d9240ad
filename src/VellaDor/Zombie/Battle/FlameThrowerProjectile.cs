/*
 * A flame shot that does not travel. Spawn places the shot and its fire visual at the weapon and
 * rotates the fire toward the point the ballistic solver returns for the target. Lifetime grows
 * with the weapon's room. Fly is empty, and ReachedTarget applies splash and critical damage using
 * the weapon's properties.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using FTS;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class FlameThrowerProjectile : BaseProjectile
    {
        public GameObject ImpactObject;
        public GameObject FireObject;


        IBattleController battleController;

        public override void Spawn()
        {
            // Room 15 gives 0.44 + 0.4 = 0.84 seconds, and room 0 gives 0.44.
            timeAlive = 0.44f  + 0.4f *weapon.RoomID / 15f;
            battleController = ServiceLocator.Get<IBattleController>();
            Vector3 fpos;
            float fgravity;
            Vector3 fvelocity;
            // The target is treated as moving left at its current speed, with an absolute height
            // of -5. Only fvelocity is used below, and it is read whether or not a solution was
            // found.
            var solved = fts.solve_ballistic_arc_lateral(transform.position, speed * 10, targetPosition, target.currentSpeed * Vector3.left, -5, out fpos, out fgravity, out fvelocity);
           
            transform.eulerAngles = Vector3.zero;
            this.transform.position = weapon.transform.position;
            FireObject.transform.position = weapon.transform.position;
            var angle = MathLib.SmallAngleInSquareTriangle(fvelocity, weapon.transform.position);

            // When fvelocity.y is at or above the weapon height just set, the angle is mirrored,
            // so 30 becomes 150.
            if (fvelocity.y >= transform.position.y)
            {
                angle = (180 - angle);
            }
            FireObject.transform.eulerAngles = new Vector3(0, 0, angle);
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
                // The splash check reads rawData.Baseattackrange, while the window itself comes
                // from Properties.AreaDamageRange, bounds inclusive, with the target left out.
                if (weapon.rawData.Baseattackrange > 0.5f)
                {
                    for (int i = 0;i< battleController.ZombieCollection.Count; i++)
                    {
                        if(battleController.ZombieCollection[i].transform.position.x <= target.transform.position.x + weapon.Properties.AreaDamageRange
                            && battleController.ZombieCollection[i].transform.position.x >= target.transform.position.x - weapon.Properties.AreaDamageRange
                            && battleController.ZombieCollection[i] != target)
                        {
                            battleController.ZombieCollection[i].TakeDamage(weapon, damage, false);
                        }
                    }
                }

                // The critical roll uses the weapon's CriticalRate rather than the stored
                // criticalRate.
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
