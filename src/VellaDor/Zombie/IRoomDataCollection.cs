/*
 * Exposes the rooms as a settable list of concrete RoomData.
 */
using System.Collections.Generic;

namespace VellaDor.Zombie
{
	public interface IRoomDataCollection
	{
		List<RoomData> data { get; set; }
	}
}
