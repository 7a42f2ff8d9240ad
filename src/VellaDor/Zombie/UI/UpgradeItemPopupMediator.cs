using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UpgradeItemPopupMediator : EventMediator
	{
		[Inject]
		public UpgradeItemPopupView view { get; set; }
	}
}
