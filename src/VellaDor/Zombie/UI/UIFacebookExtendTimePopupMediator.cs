/*
 * Mediator of the Facebook extend-time popup view, holding only the injected view.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UIFacebookExtendTimePopupMediator : EventMediator
	{
		[Inject]
		public UIFacebookExtendTimePopupView view { get; set; }
	}
}
