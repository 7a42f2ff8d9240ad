using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class PaydayPopupStartMediator : EventMediator
	{
		[Inject]
		public PaydayPopupStartView view { get; set; }
	}
}
