using UnityEngine;
using VellaDor.Utilities;

namespace VellaDor.Zombie.Battle
{
	public static class CollisionTools
	{
		/// <summary>
		/// Whether a circle collider at circlePosition touches a rectangle collider at
		/// rectanglePosition, in x and y. The rectangle is centred on its position moved by its
		/// pivot, width and height being full sizes.
		/// </summary>
		public static bool Is2DIntersectBetweenRectangleAndCircle (Vector3 circlePosition, ICollider circle, Vector3 rectanglePosition, ICollider rectangle)
		{
			CircleCollider c = (CircleCollider)circle;
			RectangleCollider r = (RectangleCollider)rectangle;
			float centerX = rectanglePosition.x + r.pivot.x;
			float centerY = rectanglePosition.y + r.pivot.y;
			return MathLib.Intersects (circlePosition.x, circlePosition.y, c.radius,
				centerX - r.width / 2, centerY - r.height / 2, centerX + r.width / 2, centerY + r.height / 2);
		}
	}
}
