namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// The button of an active skill that no unlocked room carries: it does nothing when fired.
    /// </summary>
    public class BaseActiveSkill : BaseSkill
    {
        public override void ActiveSkill()
        {
        }
    }
}
