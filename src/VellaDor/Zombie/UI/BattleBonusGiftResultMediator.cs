/*
 * Pairs with BattleBonusGiftPopupMediator, which dispatches OnGotBattleBonusGift after granting
 * the gift, so the panel opens once per finished spin.
 */
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Shows the bonus-gift result panel when a spin ends (OnGotBattleBonusGift); hidden otherwise.
	/// </summary>
	public class BattleBonusGiftResultMediator : EventMediator
	{
		[Inject]
		public BattleBonusGiftResultView view { get; set; }

		public override void OnRegister ()
		{
			gameObject.SetActive (false);
			dispatcher.AddListener (GameEvent.OnGotBattleBonusGift, OnGotBattleBonusGift);
			view.btnClose.OnClick += () => PopupController.CloseWithAnimate (transform);
		}

		public override void OnRemove ()
		{
			// Removing the listener when the mediator goes away means the dispatcher no longer
			// calls this mediator afterwards.
			dispatcher.RemoveListener (GameEvent.OnGotBattleBonusGift, OnGotBattleBonusGift);
		}

		void OnGotBattleBonusGift ()
		{
			gameObject.SetActive (true);
			PopupController.OpenWithAnimate (transform);
		}
	}
}
