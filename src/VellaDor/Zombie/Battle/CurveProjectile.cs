/*
 * Fires a projectile along a ballistic arc that leads a moving target. Spawn fetches the battle
 * controller and calls ReCalulateCurve, which sets speed from the weapon's room and solves for
 * gravity and launch velocity. Fly then steps the position with Verlet integration and turns the
 * projectile to face its motion, and ReachedTarget applies splash and critical damage.
 * StraightProjectile overrides only the curve calculation.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class CurveProjectile : BaseProjectile
    {
        public Vector3 lastPos;
        public Vector3 impulse;
        public float gravity;

        IBattleController battleController;

        public void Initialize(Vector3 pos, float gravity)
        {
            // Setting lastPos to the current position leaves no carried velocity, so the next Fly
            // step moves only by impulse and gravity.
            lastPos = transform.position;
            impulse = Vector3.zero;
            this.gravity = gravity;
        }

        public void AddImpulse(Vector3 impulse)
        {
            this.impulse += impulse;
        }

        public override void Spawn()
        {
            battleController = ServiceLocator.Get<IBattleController>();
            this.ReCalulateCurve();
        }

        public virtual void ReCalulateCurve()
        {
            if (weapon != null)
            {
                // Speed grows by one per room ID, so room 3 gives 33.
                speed = 30 + weapon.RoomID;
            }
            else
            {
                speed = 30f;
            }

            Vector3 fpos;
            float fgravity;
            Vector3 fvelocity;
            float h = 5f;
            // Parabolic shots from rooms below 5 peak 30 units above the launch height instead of
            // 5. Without a weapon the peak stays at 5.
            if (movementType == MovementType.Parabol && weapon != null && weapon.RoomID < 5)
            {
                h = 30;
            }

            // The target's velocity, direction times speed, lets the solver lead it, so target
            // must be set here. If no solution is found, gravity and impulse keep their earlier
            // values.
            var solved = fts.solve_ballistic_arc_lateral(transform.position, speed, targetPosition, target.movementDirection * target.currentSpeed, transform.position.y + h, out fpos, out fgravity, out fvelocity);

            if (solved)
            {
                // fpos serves as the launch velocity. The first Fly step moves impulse*dt, and
                // each later step repeats the previous displacement plus gravity.
                Initialize(this.spawnPosition, fgravity);
                AddImpulse(fpos);
            }
        }

        public override void Fly(float deltaTime)
        {
            // The Verlet term pos - lastPos does not scale with time, so a zero step would still
            // move the projectile. Returning early keeps it still while the battle is paused.
            if (Mathf.Approximately(deltaTime, 0.0f))
            {
                return;
            }

            float dt = deltaTime;
            Vector3 acc = -gravity * Vector3.up;
            Vector3 pos = transform.position;
            // Velocity is implicit in pos - lastPos. For example, with pos y = 10, lastPos y = 9,
            // gravity 20 and dt 0.1, newPos y = 10 + 1 - 0.2 = 10.8.
            Vector3 newPos = pos + (pos - lastPos) + impulse * dt + acc * dt * dt;
            lastPos = pos;
            transform.position = newPos;


            Vector3 velo = (newPos - lastPos);
            // Rotates about Z so the projectile points along the step just taken.
            var rot = Mathf.Atan2(velo.y, velo.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rot, Vector3.forward);

            // The impulse is used up in a single step, so it acts as a one-time kick.
            impulse = Vector3.zero;
        }

        public override void ReachedTarget()
        {
            // A dead or missing target means no damage at all, splash included.
            if (target != null && target.IsAlive)
            {
                // Splash applies only when the range exceeds 0.5. Other zombies within
                // areaDamageRange on x, bounds inclusive, take plain damage. The target is left
                // out here and hit once below with its own critical roll.
                if (areaDamageRange > 0.5f)
                {
                    for (int i = 0; i < battleController.ZombieCollection.Count; i++)
                    {
                        if(battleController.ZombieCollection[i].transform.position.x <= target.transform.position.x + areaDamageRange
                            && battleController.ZombieCollection[i].transform.position.x >= target.transform.position.x - areaDamageRange
                            && battleController.ZombieCollection[i] != target)
                        {

                            battleController.ZombieCollection[i].TakeDamage(weapon, damage, false);
                        }
                    }
                }
                float ratio = UnityEngine.Random.value;
                if(ratio < criticalRate)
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
