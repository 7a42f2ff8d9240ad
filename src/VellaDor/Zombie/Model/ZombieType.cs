/*
 * Int enum with Walker at 0 and Fly at 1.
 */
namespace VellaDor.Zombie.Model
{
	public enum ZombieType
	{
		Walker,
		Fly
	}
}
