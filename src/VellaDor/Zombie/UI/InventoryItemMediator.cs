using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class InventoryItemMediator : EventMediator
	{
		[Inject]
		public InventoryItemView view { get; set; }
	}
}
