/*
 * Mediator of the upgrade panel view, holding only the injected view.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UIUpgradeMediator : EventMediator
	{
		[Inject]
		public UIUpgradeView view { get; set; }
	}
}
