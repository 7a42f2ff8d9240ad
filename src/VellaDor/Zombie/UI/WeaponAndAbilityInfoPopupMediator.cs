using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class WeaponAndAbilityInfoPopupMediator : EventMediator
	{
		[Inject]
		public WeaponAndAbilityInfoPopupView view { get; set; }
	}
}
