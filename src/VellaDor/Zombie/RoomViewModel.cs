using VellaDor.Zombie.UI;

namespace VellaDor.Zombie
{
	/// <summary>
	/// A room's data and the view of the room shown for it.
	/// </summary>
	public class RoomViewModel
	{
		public IRoomData model;
		public RoomView view;
	}
}
