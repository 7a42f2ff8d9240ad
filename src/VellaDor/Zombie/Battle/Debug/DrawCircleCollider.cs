/*
 * Draws the collider as a solid gizmo sphere at the object's position, but only when it is a
 * CircleCollider.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle.Debug
{
    public class DrawCircleCollider : DrawCollider
    {
        public override void OnDrawCollider()
        {
            var circle = col as CircleCollider;
            if (circle == null)
                return;

            Gizmos.DrawSphere(transform.position, circle.radius);
        }
    }
}
