using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class ConfirmationPopupMediator : EventMediator
	{
		[Inject]
		public ConfirmationPopupView view { get; set; }
	}
}
