/*
 * A grenade that arcs to its target. For targets low enough in y, it instead bounces along the
 * ground in a series of hops. SetUpWavePoint builds the waypoints and Spawn launches the first
 * arc. Fly steps Verlet motion and launches the next hop when the grenade is low and within 1 unit
 * on x of the current waypoint. CustomOnFlying decides when to enter the reached-target state and
 * freezes motion through isStopped, and ReachedTarget applies splash and critical damage.
 */
using UnityEngine;
using System.Collections.Generic;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class GrenadeProjectile : BaseProjectile
    {
        public GameObject explosionObj;
        /// <summary>
        /// Holds either one point, the target itself, or four ground points. The last point becomes
        /// targetPosition.
        /// </summary>
        public List<Vector3> wavePoint = new List<Vector3>();
        /// <summary>
        /// Index of the waypoint the next hop aims at.
        /// </summary>
        public int wavePointIndex;
        Transform FortressGroundGate;
        IBattleController battleController;

        /// <summary>
        /// Set once the reached-target state is entered. Fly returns early while it is true, which
        /// freezes the grenade.
        /// </summary>
        public bool isStopped = false;

        #region parabol
        public Vector3 lastPos;
        public Vector3 impulse;
        public float gravity;
        #endregion

        public void SetUpWavePoint(Vector3 targetPos)
        {
            // The gate transform is looked up by tag once and then cached.
            if(FortressGroundGate == null)
                FortressGroundGate = GameObject.FindGameObjectWithTag(BattleObjectTagName.FortressGroundGrate).transform;
            wavePoint.Clear();
            float plus = 0;
            // Below y -30 the target counts as on the ground. The offset is 10 when the target is
            // less than 10 units past the gate, and 15 otherwise. With the gate at x = 0 and the
            // target at x = 5, the points are at x 10, 22, 32 and 40, all at y -36.
            if (targetPos.y < -30f)
            {
                if (targetPos.x - 10f < FortressGroundGate.position.x)
                {
                    plus = 10f;
                }
                else
                {
                    plus = 15f;
                }
                wavePoint.Add(new Vector3(FortressGroundGate.position.x + plus, -36, 0));
                wavePoint.Add(new Vector3(FortressGroundGate.position.x + plus + 12f, -36, 0));
                wavePoint.Add(new Vector3(FortressGroundGate.position.x + plus + 22f, -36, 0));
                wavePoint.Add(new Vector3(FortressGroundGate.position.x + plus + 30f, -36, 0));
            }
            else
            {
                wavePoint.Add(targetPos);
            }
            // For ground targets, the last hop point replaces targetPosition, so the grenade aims
            // there rather than at the target's own spot.
            this.targetPosition = wavePoint[wavePoint.Count - 1];

            Debugger.Log.Invoke("Wave Point count : " + wavePoint.Count);
        }

        public void AddImpulse(Vector3 impulse)
        {
            this.impulse += impulse;
        }
        /// <summary>
        /// hight : max - hight from starting point
        /// </summary>
        /// <param name="speed"></param>
        /// <param name="targetPosition"></param>
        public void NextMovePoint(float speed, Vector3 targetPosition, float hight = 2)
        {
            Debugger.Log.Invoke("New Piont : " + wavePointIndex);

            Vector3 fpos;
            float fgravity;


            // This overload takes no target velocity, so the arc aims at a fixed point. If it
            // fails, nothing changes and the grenade keeps its current motion.
            var solved = fts.solve_ballistic_arc_lateral(this.transform.position, speed, targetPosition, hight, out fpos, out fgravity);


            if (solved)
            {
                // Resetting lastPos drops the carried velocity, so the new hop starts only from
                // the impulse under the new gravity.
                lastPos = transform.position;

                gravity = fgravity;
                lastPos = transform.position;

                AddImpulse(fpos);
            }
        }
       
        public override void Fly(float deltaTime)
        {
            // A zero step would still move the grenade by pos - lastPos, so it is skipped.
            // isStopped also freezes the grenade once it has arrived.
            if(Mathf.Approximately(deltaTime, 0.0f) || isStopped)
            {
                return;
            }

            float dt = deltaTime;
            Vector3 acc = -gravity * Vector3.up;
            Vector3 pos = transform.position;
            Vector3 newPos = pos + (pos - lastPos) + impulse * dt + acc * dt * dt;
            lastPos = pos;
            // Floor clamp: a point below -37 is lifted by -y - 36, so y -38 becomes -38 + 2 = -36.
            if (newPos.y < -37f)
            {
                newPos += Vector3.up * (-newPos.y - 36);
            }
            transform.position = newPos;


            Vector3 velo = (newPos - lastPos);
            var rot = Mathf.Atan2(velo.y, velo.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rot, Vector3.forward);

            impulse = Vector3.zero;

            // Hops run only with several waypoints, and none are launched once wavePointIndex
            // passes the last one.
            if (wavePoint.Count > 1 && wavePointIndex < wavePoint.Count)
            {
                if (transform.position.y < -36f)
                {
                    if (Mathf.Abs(transform.position.x - wavePoint[wavePointIndex].x) < 1)
                    {
                        Debugger.Log.Invoke("WavePoint index : " + wavePointIndex);
                        // Each hop is faster by one per index, and its height argument goes more
                        // negative: index 2 gives speed 22 and height -33.
                        this.NextMovePoint(20 + wavePointIndex, wavePoint[wavePointIndex], -1 * 30 - wavePointIndex * 1.5f);
                        wavePointIndex++;
                    }
                }
            }
        }

        public override void Spawn()
        {
            if (battleController == null)
            {
                battleController = ServiceLocator.Get<IBattleController>();
            }
            isStopped = false;
            wavePointIndex = 0;
            SetUpWavePoint(targetPosition);

            
            // A single-point arc launches at speed 15 and the first ground hop at 10. Both pass a
            // height argument 6 above the launch height.
            if(wavePoint.Count == 1)
            {
                this.NextMovePoint(15, targetPosition, this.transform.position.y + 6);
            }
            else
            {
                this.NextMovePoint(10, wavePoint[0], this.transform.position.y + 6);
            }
            // Set to 1 because waypoint 0 is already the goal of the first arc.
            wavePointIndex = 1;
        }

        public override void CustomOnFlying()
        {
            if(this.target != null)
            {
                if(wavePoint.Count > 1)
                {
                    // With several waypoints, the grenade stops when it touches a live target (its
                    // circle against the target's rectangle) or when its y falls below -35.6.
                    if((target.IsAlive && CollisionTools.Is2DIntersectBetweenRectangleAndCircle(this.transform.position, this.col, target.transform.position, target.col))
                        || transform.position.y < -35.6f)
                    {
                        stateMachine.ChangeState<ReachedTargetState>();
                        isStopped = true;
                    }
                }
                else
                {
                    // A single-waypoint grenade stops only when it is below -36 and within 1 unit
                    // on x of its target point.
                    if (transform.position.y < -36f)
                    {
                        if (Mathf.Abs(transform.position.x - wavePoint[wavePoint.Count - 1].x) < 1)
                        {
                            stateMachine.ChangeState<ReachedTargetState>();
                            isStopped = true;
                        }
                    }
                }
            }
            else
            {
                // Without a target the same ground check applies. ReachedTarget needs a live
                // target, so such a landing deals no damage.
                if (transform.position.y < -36f)
                {
                    if (Mathf.Abs(transform.position.x - wavePoint[wavePoint.Count - 1].x) < 1)
                    {
                        stateMachine.ChangeState<ReachedTargetState>();
                        isStopped = true;
                    }
                }
            }
        }

        public override void ReachedTarget()
        {
            if (target != null && target.IsAlive)
            {
                // The splash window extends Baseattackrange to the right of the target and
                // Baseareadamage to the left, bounds inclusive. The gate checks Baseattackrange.
                if (weapon.rawData.Baseattackrange > 0.5f)
                {
                    for (int i = 0; i < battleController.ZombieCollection.Count; i++)
                    {
                        if (battleController.ZombieCollection[i].transform.position.x <= target.transform.position.x + weapon.rawData.Baseattackrange
                           && battleController.ZombieCollection[i].transform.position.x >= target.transform.position.x - weapon.rawData.Baseareadamage
                           && battleController.ZombieCollection[i] != target)
                        {
                            battleController.ZombieCollection[i].TakeDamage(weapon, damage, false);
                        }
                    }
                }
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
