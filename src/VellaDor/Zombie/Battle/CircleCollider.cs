/*
 * Holds only a radius, which CollisionTools tests against rectangle colliders.
 */
namespace VellaDor.Zombie.Battle
{
    public class CircleCollider : ICollider
    {
        public float radius;

        public CircleCollider(float radius)
        {
            this.radius = radius;
        }
    }
}
