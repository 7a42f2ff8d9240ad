using strange.extensions.command.impl;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// The device's back button closes the popup on top.
	/// </summary>
	public class BackButtonCommand : Command
	{
		[Inject]
		public IPopupController popupController { get; set; }

		public override void Execute ()
		{
			popupController.CloseCurrentPopup (true);
		}
	}
}
