/*
 * Mediator of the in-game notification view, holding only the injected view.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UIIngameNotificationMediator : EventMediator
	{
		[Inject]
		public UIIngameNotificationView view { get; set; }
	}
}
