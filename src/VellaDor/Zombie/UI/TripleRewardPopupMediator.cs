using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class TripleRewardPopupMediator : EventMediator
	{
		[Inject]
		public TripleRewardPopupView view { get; set; }
	}
}
