using VellaDor.StateKit;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A projectile that stays where it was spawned and acts in Fly until timeAlive has passed.
    /// </summary>
    public class ProjectileStationaryState : SKState<BaseProjectile>
    {
        float elapsed;

        public override void Begin()
        {
            elapsed = 0;
        }

        public override void Update(float deltaTime)
        {
            elapsed += deltaTime;
            context.Fly(deltaTime);
            if (elapsed >= context.timeAlive)
                machine.ChangeState<ReachedTargetState>();
        }
    }
}
