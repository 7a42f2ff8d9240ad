/*
 * Byte enum: Straight 0, Parabol 1, Stationary 2, numbered implicitly from the first.
 */
namespace VellaDor.Zombie.Battle
{
	public enum MovementType : byte
	{
		Straight = 0,
		Parabol,
		Stationary
	}
}
