/*
 * Int enum of player kinds: LitteFish 0, Shark 1, Whale 2.
 */
namespace VellaDor.Zombie
{
	public enum TypeOfPlayer
	{
		LitteFish,
		Shark,
		Whale
	}
}
