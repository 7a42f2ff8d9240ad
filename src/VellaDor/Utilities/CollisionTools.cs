using UnityEngine;
using VellaDor.Zombie.Battle;

namespace VellaDor.Utilities
{
    public static class CollisionTools
    {
        /// <summary>
        /// Whether a circle at circlePos touches a rectangle at rectanglePos, in the XY plane.
        /// Shapes of any other kind never touch.
        /// </summary>
        public static bool Is2DIntersectBetweenRectangleAndCircle(Vector3 circlePos, ICollider circle, Vector3 rectanglePos, ICollider rectangle)
        {
            var c = circle as CircleCollider;
            var r = rectangle as RectangleCollider;
            if (c == null || r == null)
                return false;

            float cx = rectanglePos.x + r.pivot.x;
            float cy = rectanglePos.y + r.pivot.y;
            return MathLib.Intersects(circlePos.x, circlePos.y, c.radius,
                cx - r.width / 2, cy - r.height / 2, cx + r.width / 2, cy + r.height / 2);
        }
    }
}
