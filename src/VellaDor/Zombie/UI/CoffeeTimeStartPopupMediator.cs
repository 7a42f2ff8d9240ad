using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class CoffeeTimeStartPopupMediator : EventMediator
	{
		[Inject]
		public CoffeeTimeStartPopupView view { get; set; }
	}
}
