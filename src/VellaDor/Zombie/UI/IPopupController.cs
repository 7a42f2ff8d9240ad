/*
 * Popups register in PopupDict under their Name; a popup then opens by its instance or by its key.
 */
using System.Collections.Generic;

namespace VellaDor.Zombie.UI
{
	public interface IPopupController
	{
		IPopupView currentPopup { get; set; }

		IPopupView previousPopup { get; set; }

		Dictionary<GamePopup, IPopupView> PopupDict { get; set; }

		void Open(IPopupView popup);

		void Open(GamePopup popupEnum);

		void CloseCurrentPopup(bool raiseCloseEvent = true);
	}
}
