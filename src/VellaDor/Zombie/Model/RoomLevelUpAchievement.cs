namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// A bonus a room (or every room) earns on reaching Level.
	/// </summary>
	public class RoomLevelUpAchievement : IRoomLeveUpAchievement
	{
		public RoomLevelUpAchievement (int level, string display, string message, BonusType bonusType, float bonusValue)
		{
			Level = level;
			Display = display;
			Message = message;
			BonusType = bonusType;
			BonusValue = bonusValue;
		}

		public int Level { get; set; }
		public string Display { get; set; }
		public string Message { get; set; }
		public BonusType BonusType { get; set; }
		public float BonusValue { get; set; }
	}
}
