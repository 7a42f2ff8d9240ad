using VellaDor.StateKit;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Spawns the projectile, then hands on to the flying state, or the stationary one for a
    /// stationary projectile.
    /// </summary>
    public class ProjectileInitState : SKState<BaseProjectile>
    {
        public override void Begin()
        {
            context.Spawn();
            if (context.movementType == MovementType.Stationary)
                machine.ChangeState<ProjectileStationaryState>();
            else
                machine.ChangeState<ProjectileFlyingState>();
        }

        public override void Update(float deltaTime)
        {
        }
    }
}
