/*
 * Confirmation popup for an item paid with survivors. The caller, reaching it through
 * ServiceLocator, sets itemdata before opening. Open shows that item's BigPrice, and Buy
 * dispatches BuyItemSignal with it. Both Buy and Cancel close this popup and reopen the shop.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Confirms the survivor-paid item in itemdata. Buying or cancelling returns to the shop.
	/// </summary>
	public class SpendSurvivorConfirmMediator : EventMediator, IPopupView
	{
		[Inject]
		public SpendSurvivorConfirmView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public BuyItemSignal buyItemSignal { get; set; }

		/// <summary>
		/// Must be set before Open, which reads its price; Buy sends whatever item it holds at
		/// click time.
		/// </summary>
		public ItemData itemdata;

		public override void OnRegister ()
		{
			ServiceLocator.Set<SpendSurvivorConfirmMediator> (this);
			popupController.PopupDict.Add (GamePopup.SpendSurvivorConfirm, this);
			view.btnBuy.OnClick += OnBuyClick;
			view.btnCancel.OnClick += BackToShop;
			gameObject.SetActive (false);
		}

		void OnBuyClick ()
		{
			// The purchase is dispatched before the popup closes and the shop reopens.
			buyItemSignal.Dispatch (itemdata);
			BackToShop ();
		}

		void BackToShop ()
		{
			popupController.CloseCurrentPopup ();
			popupController.Open (GamePopup.Shop);
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			view.lbPrice.text = ZombieMath.ConvertToWackyString (itemdata.BigPrice, 2);
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.SpendSurvivorConfirm;
			}
		}
	}
}
