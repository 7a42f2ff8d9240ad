/*
 * Holds one settable AdditionalData value for battle code.
 */
namespace VellaDor.Zombie.Battle
{
    public interface IBattleGlobalProperties
    {
        AdditionalData additionalData { get; set; }
    }
}
