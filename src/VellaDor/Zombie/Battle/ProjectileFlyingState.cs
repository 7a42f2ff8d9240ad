using VellaDor.StateKit;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Moves the projectile each update. A projectile with its own flying check decides itself
    /// when it has reached the target; any other reaches it on touching a live target, or when
    /// timeAlive has passed.
    /// </summary>
    public class ProjectileFlyingState : SKState<BaseProjectile>
    {
        float elapsed;

        public override void Begin()
        {
            elapsed = 0;
            if (context.IsAvailableSoundWhenFlying && !string.IsNullOrEmpty(context.flyingSFXName))
                ServiceLocator.Get<ISoundEngine>().PlaySFX(context.flyingSFXName, false, 1f);
        }

        public override void Update(float deltaTime)
        {
            elapsed += deltaTime;
            context.Fly(deltaTime);
            if (context.UsingCustomFlying)
            {
                context.CustomOnFlying();
                return;
            }

            var target = context.target;
            bool hit = target != null && target.IsAlive
                && CollisionTools.Is2DIntersectBetweenRectangleAndCircle(context.transform.position, context.col, target.transform.position, target.col);
            if (hit || elapsed >= context.timeAlive)
                machine.ChangeState<ReachedTargetState>();
        }
    }
}
