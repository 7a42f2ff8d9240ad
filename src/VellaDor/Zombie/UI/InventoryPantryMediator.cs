/*
 * Mediator that only receives its injected view; it adds no behavior.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class InventoryPantryMediator : EventMediator
	{
		[Inject]
		public InventoryPantryView view { get; set; }
	}
}
