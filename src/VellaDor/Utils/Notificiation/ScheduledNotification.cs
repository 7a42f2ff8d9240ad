// Plain stand-in for the device's local notifications: one reminder as it was scheduled.
namespace VellaDor.Utils.Notificiation
{
	public class ScheduledNotification
	{
		public int id;
		public string message;
		public string title;
		public int delaySeconds;
		public bool repeat;
	}
}
