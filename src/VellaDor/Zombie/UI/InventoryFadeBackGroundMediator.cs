/*
 * Mediator that only receives its injected view; it adds no behavior.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class InventoryFadeBackGroundMediator : EventMediator
	{
		[Inject]
		public InventoryFadeBackGroundView view { get; set; }
	}
}
