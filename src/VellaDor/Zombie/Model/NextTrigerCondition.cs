/*
 * Int enum of trigger conditions: Time 0, Tap 1, Gas 2.
 */
namespace VellaDor.Zombie.Model
{
    public enum NextTrigerCondition
    {
        Time,
        Tap,
        Gas
    }
}
