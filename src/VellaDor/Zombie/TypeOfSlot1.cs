/*
 * Int enum with NotFullRoom at 0 and FullRoom at 1.
 */
namespace VellaDor.Zombie
{
	public enum TypeOfSlot1
	{
		NotFullRoom,
		FullRoom
	}
}
