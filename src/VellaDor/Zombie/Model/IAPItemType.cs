/*
 * Byte enum: BestValue 0, Popular 1, Normal 2, numbered implicitly.
 */
namespace VellaDor.Zombie.Model
{
    public enum IAPItemType : byte
    {
        BestValue,

        Popular,

        Normal
    }
}
