/*
 * Mediator of the Facebook countdown view, holding only the injected view.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UIFacebookCountDownMediator : EventMediator
	{
		[Inject]
		public UIFacebookCountDownView view { get; set; }
	}
}
