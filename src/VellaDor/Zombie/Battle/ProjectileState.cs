/*
 * Byte enum of two projectile states: Flying 0 and Stop 1.
 */
namespace VellaDor.Zombie.Battle
{
	public enum ProjectileState : byte
	{
		Flying = 0,
		Stop
	}
}
