using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class PaydayPopupFinishMediator : EventMediator
	{
		[Inject]
		public PaydayPopupFinishView view { get; set; }
	}
}
