using System.Collections.Generic;

namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// Bonuses for bringing every room to a level, by level, in ascending level order.
	/// </summary>
	public class AllRoomLevelAchiementCollection : SortedDictionary<int, IRoomLeveUpAchievement>
	{
	}
}
