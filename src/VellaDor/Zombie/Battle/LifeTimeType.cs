/*
 * Byte enum with Distance at 0 and Time at 1 by implicit numbering.
 */
namespace VellaDor.Zombie.Battle
{
	public enum LifeTimeType : byte
	{
		Distance = 0,
		Time
	}
}
