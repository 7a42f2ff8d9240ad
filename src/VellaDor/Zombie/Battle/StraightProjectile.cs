/*
 * A variant of CurveProjectile that changes only the launch calculation. It uses the full
 * ballistic solver with fixed gravity 9.8 and a speed of 40 plus the room ID.
 */
using UnityEngine;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utilities;
using FTS;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class StraightProjectile : CurveProjectile
    {
        Vector3 direction;
        public override void ReCalulateCurve()
        {
            Vector3[] res = new Vector3[2];

            var targetSpeed = target.currentSpeed;
            if (weapon != null)
            {
                speed = 40 + weapon.RoomID;
            }
            else
            {
                speed = 40;
            }

            // The speed passed is 2.5 times speed, so room 2 gives 42 × 2.5 = 105. Only the first
            // solution, res[0], is used.
            var found = fts.solve_ballistic_arc(
                transform.position,
                this.speed * 2.5f,
                this.targetPosition,
                this.target.movementDirection * targetSpeed, 9.8f, out res[0], out res[1]);

            // Cleared before the solve, so a failed solve leaves no leftover kick.
            impulse = Vector3.zero; 
            if (found > 0)
            {
                Initialize(this.spawnPosition, 9.8f);
                AddImpulse(res[0]);
            }
        }
    }
}
