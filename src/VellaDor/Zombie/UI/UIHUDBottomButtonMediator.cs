/*
 * Puts itself in the ServiceLocator when registered, and holds the bottom button bar view it
 * mediates.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	public class UIHUDBottomButtonMediator : EventMediator
	{
		[Inject]
		public UIHUDBottomButtonView view { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<UIHUDBottomButtonMediator> (this);
		}
	}
}
