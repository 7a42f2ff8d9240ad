/*
 * Static 2D geometry helpers that read only the x and y of Vector3 positions.
 */
using UnityEngine;

namespace VellaDor.Utilities
{
    // ReSharper disable once InconsistentNaming
    public static class MathLib
    {
        /// <summary>
        /// Squared planar distance, used to compare distances without a square root; (0,0) to (3,4)
        /// gives 25.
        /// </summary>
        public static float DistanceXYWithoutSQRT(this Vector3 origin, Vector3 b)
        {
            return (b.x - origin.x) * (b.x - origin.x) + (b.y - origin.y) * (b.y - origin.y);
        }

        /// <summary>
        /// Treats the horizontal leg and the line between the points as a right triangle. For from
        /// (3,4) and to (0,0), Angle gives about 53.13, so the result is about 36.87 degrees.
        /// </summary>
        public static float SmallAngleInSquareTriangle(Vector3 from, Vector3 to)
        {
            var fromVector = new Vector2(from.x - to.x, 0);
            var toVector = new Vector2(from.x - to.x, from.y - to.y);
            return 90 - Vector2.Angle(fromVector, toVector);
        }

        /// <summary>
        /// Clamps the centre to the rectangle to find its nearest point, then compares squared
        /// distances. The clamp needs top to be the smaller y. A circle at (5,0) with radius 2
        /// against x 0..3 touches at (3,0): 4 &lt;= 4 is true.
        /// </summary>
        public static bool Intersects(float cx, float cy, float radius, float left, float top, float right, float bottom)
        {
            var closestX = cx < left ? left : (cx > right ? right : cx);
            var closestY = cy < top ? top : (cy > bottom ? bottom : cy);

            var distanceX = closestX - cx;
            var distanceY = closestY - cy;

            var distanceSquared = (distanceX * distanceX) + (distanceY * distanceY);
            return distanceSquared <= radius * radius;
        }

    }
}
