/*
 * Int enum: Profit 0, CollectingTimeSpeed 1, AtkDmg 2, AtkSpeed 3.
 */
namespace VellaDor.Zombie.Model
{
    public enum BonusType
    {
        Profit,
        CollectingTimeSpeed,
        AtkDmg,
        AtkSpeed
    }
}
