/*
 * A skill offers one action, ActiveSkill, with no arguments or result.
 */
namespace VellaDor.Zombie.Battle
{
    public interface ISkill
    {
        void ActiveSkill();
    }
}
