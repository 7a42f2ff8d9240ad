/*
 * Binds SurvivorInfoPopupView to a mediator that adds no behaviour.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class SurvivorInfoPopupMediator : EventMediator
	{
		[Inject]
		public SurvivorInfoPopupView view { get; set; }
	}
}
