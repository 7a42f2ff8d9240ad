using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class CoffeeTimeMediator : EventMediator
	{
		[Inject]
		public CoffeeTimeView view { get; set; }
	}
}
