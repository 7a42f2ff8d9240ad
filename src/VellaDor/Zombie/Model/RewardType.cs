/*
 * Int enum of reward kinds: Gas 0, Diamond 1, BlueBox 2.
 */
namespace VellaDor.Zombie.Model
{
    public enum RewardType
    {
        Gas,
        Diamond,
        BlueBox
    }
}
