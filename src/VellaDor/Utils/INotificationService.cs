// Plain stand-in for the device's local notifications: the service the game schedules reminders with.
namespace VellaDor.Utils
{
	public interface INotificationService
	{
		/// <summary>
		/// Schedules a reminder delaySeconds from now; a repeating one comes back every delaySeconds.
		/// </summary>
		void ShowMessage(int id, string message, string title, int delaySeconds, bool repeat);

		void CancelAllMessage();
	}
}
