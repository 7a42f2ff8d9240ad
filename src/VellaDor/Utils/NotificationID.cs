// Plain stand-in for the device's local notifications: the ids of the game's reminders.
namespace VellaDor.Utils
{
	public enum NotificationID
	{
		LastFortress,
		RadioActive,
		CoffeTime,
		LuckyTime,
		FreeChest
	}
}
