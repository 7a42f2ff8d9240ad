using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class FogAwayStartPopupMediator : EventMediator
	{
		[Inject]
		public FogAwayStartPopupView view { get; set; }
	}
}
