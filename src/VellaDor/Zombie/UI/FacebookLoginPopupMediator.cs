/*
 * Mediator that only receives its injected view; it adds no behavior.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class FacebookLoginPopupMediator : EventMediator
	{
		[Inject]
		public FacebookLoginPopupView view { get; set; }
	}
}
