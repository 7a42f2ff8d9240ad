using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class UIMovingOnHelperMediator : EventMediator
	{
		[Inject]
		public UIMovingOnHelperView view { get; set; }
	}
}
