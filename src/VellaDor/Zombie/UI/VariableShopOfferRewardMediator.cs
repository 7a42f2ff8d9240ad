/*
 * Shows the card reward overlay after a diamond-item purchase, but only for weapon or blueprint
 * packs, and lets a tap on the fade screen either skip ahead in the card animation or dismiss the
 * overlay.
 */
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;
using DG.Tweening;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using Vellador.TypeOfPackExtension;

namespace VellaDor.Zombie.UI
{
	public class VariableShopOfferRewardMediator : EventMediator
	{
		[Inject]
		public VariableShopOfferRewardView view { get; set; }

		public override void OnRegister ()
		{
			dispatcher.AddListener (GameEvent.OnBuyVariableShopDiamondItemsSuccess, OnBuyVariableShopDiamondItemsSuccess);
			// Taken from the reward item's own GameObject; the view later passes purchase data to
			// it.
			view.chestRewardItemMediator = view.chestRewardItemView.gameObject.GetComponent<ChestRewardItemMediator> ();

			view.btnFadeScreen.OnClick += OnButtonFadeClick;

			view.fadeScreen.SetActive (false);
		}

		public void OnBuyVariableShopDiamondItemsSuccess (IEvent payLoad)
		{
			// The event payload must be a VariableShopOfferItemRawData or the cast throws.
			view.data = (VariableShopOfferItemRawData) payLoad.data;
			if (view.data.TYPEOFPACK.IsWeaponPack () || view.data.TYPEOFPACK.IsBluePrintPack ()) {
				view.DoApear ();
			}
		}

		public void OnButtonFadeClick ()
		{
			if (view.cardAnim.isPlaying) {
				// A tap while the card animation is playing jumps the "CardMaster" clip to 1
				// second instead of closing.
				view.cardAnim ["CardMaster"].time = 1;
			} else {
				view.DoApear (false);
			}
		}
	}
}
