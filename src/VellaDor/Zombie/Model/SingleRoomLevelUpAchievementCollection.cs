using System.Collections.Generic;

namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// One room's level-up bonuses by level, in ascending level order.
	/// </summary>
	public class SingleRoomLevelUpAchievementCollection : SortedDictionary<int, IRoomLeveUpAchievement>
	{
	}
}
