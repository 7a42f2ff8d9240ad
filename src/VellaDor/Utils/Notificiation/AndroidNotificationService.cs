// Plain stand-in for the device's local notifications: scheduled reminders are kept in a list and printed as they are
// scheduled and cancelled, as a person watching the device would see them.
using System.Collections.Generic;

namespace VellaDor.Utils.Notificiation
{
	public class AndroidNotificationService : INotificationService
	{
		public List<ScheduledNotification> scheduled = new List<ScheduledNotification>();

		/// <summary>
		/// A reminder with an id already scheduled replaces the earlier one.
		/// </summary>
		public void ShowMessage(int id, string message, string title, int delaySeconds, bool repeat)
		{
			scheduled.RemoveAll(n => n.id == id);
			scheduled.Add(new ScheduledNotification { id = id, message = message, title = title, delaySeconds = delaySeconds, repeat = repeat });
			UnityEngine.Debug.Log("notification in " + delaySeconds + " s: " + message);
		}

		public void CancelAllMessage()
		{
			foreach (ScheduledNotification n in scheduled)
				UnityEngine.Debug.Log("notification cancelled: " + n.message);
			scheduled.Clear();
		}
	}
}
