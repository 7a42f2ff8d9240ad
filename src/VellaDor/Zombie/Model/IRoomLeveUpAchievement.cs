/*
 * One level milestone: its level, display and message text, and a BonusType with its float value.
 */
namespace VellaDor.Zombie.Model
{
    public interface IRoomLeveUpAchievement
    {
        int Level { get; set; }
        string Display { get; set; }
        string Message { get; set; }
        BonusType BonusType { get; set; }
        float BonusValue { get; set; }
    }
}
