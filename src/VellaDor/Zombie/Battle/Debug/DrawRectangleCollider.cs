/*
 * Outlines a RectangleCollider as four gizmo lines around the object's position and ignores other
 * collider types.
 */
using UnityEngine;

namespace VellaDor.Zombie.Battle.Debug
{
    public class DrawRectangleCollider : DrawCollider
    {
        public override void OnDrawCollider()
        {
            var rect = col as RectangleCollider;
            if (rect == null)
                return;

            Gizmos.color = debugColor;
            // Corners run clockwise from top-left, each half the width and half the height from
            // the centre, with z left at 0. For width 4 and height 2 at (10,5) they are (8,6),
            // (12,6), (12,4) and (8,4).
            var p1 = new Vector3(transform.position.x - rect.width / 2, transform.position.y + rect.height / 2);
            var p2 = new Vector3(transform.position.x + rect.width / 2, transform.position.y + rect.height / 2);
            var p3 = new Vector3(transform.position.x + rect.width / 2, transform.position.y - rect.height / 2);
            var p4 = new Vector3(transform.position.x - rect.width / 2, transform.position.y - rect.height / 2);
            Gizmos.DrawLine(p1, p2);
            Gizmos.DrawLine(p2, p3);
            Gizmos.DrawLine(p3, p4);
            Gizmos.DrawLine(p4, p1);
        }
    }
}
