/*
 * Pairs one room's level-up bonuses with those for every room.
 */
namespace VellaDor.Zombie.Model
{
	public class RoomLevelUpAchievementConfig
	{
		public SingleRoomLevelUpAchievementCollection SingleRoom { get; set; }
		public AllRoomLevelAchiementCollection AllRoom { get; set; }
	}
}
