namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// A popup that the PopupController opens and closes; Name is its key in PopupDict.
	/// </summary>
	public interface IPopupView
	{
		void Open();

		void Close();

		GamePopup Name { get; }
	}
}
