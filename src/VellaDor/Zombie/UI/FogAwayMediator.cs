using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class FogAwayMediator : EventMediator
	{
		[Inject]
		public FogAwayView view { get; set; }
	}
}
