using System.Collections.Generic;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Every room, in RoomInfo order.
	/// </summary>
	public class RoomViewModelCollection : List<RoomViewModel>
	{
	}
}
