/*
 * Shared base for the sale-offer pack views. Each view registers under one role (slot-1 preview,
 * slot-2 preview or detail), and Init hides every view of that role, records itself as that role's
 * current static pack and shows itself. A purchase runs OnBuy and then OnBuySuccess, which bumps
 * the active slot's counter through the static slotView and refreshes the availability text and
 * the styling. The static signalManager, slotView and popUpView must be set before these methods
 * run.
 */
namespace VellaDor.Zombie.UI
{
	using UnityEngine;
	using VellaDor.Database.Google;
	using System.Collections.Generic;
	using System.Linq;
	using VellaDor.Utils;
	using VellaDor.Service;
	using VellaDor.Big;
	using VellaDor.Zombie.Common;

	public abstract class PackView {
	
		protected VariableShopOfferItemRawData data;
		
		public static SaleOffPopUpView popUpView;
		
		public static PackView previewSlot1Pack;
	
		public static PackView previewSlot2Pack;

		public static PackView detailPack;
		
		public static SignalManager signalManager;
		
		public static SlotView slotView;
		
		public GameObject obj;
		
		private PackViewType packViewType;
	
		/// <summary>
		/// One registry per role; Init walks the list for its own role to disable the sibling
		/// views.
		/// </summary>
		private static List<PackView> listSlot1PreviewObj = new List<PackView>();
	
		private static List<PackView> listSlot2PreviewObj = new List<PackView>();
	
		private static List<PackView> listDetaiviewObj = new List<PackView>();
	
		private int slot;
	
		/// <summary>
		/// Must be called before Init so the view is in its role's list; it adds the view again on
		/// every call.
		/// </summary>
		public void SetPackViewType(PackViewType type)
		{
			this.packViewType = type;
			switch (this.packViewType) {
			case PackViewType.PreviewSlot1Pack:
				listSlot1PreviewObj.Add(this);
				break;
			case PackViewType.PreviewSlot2Pack:
				listSlot2PreviewObj.Add(this);
				break;
			case PackViewType.DetailPack:
				listDetaiviewObj.Add(this);
				break;
			}
		}

		
		public bool IsSlot1PreView()
		{
			return this.packViewType == PackViewType.PreviewSlot1Pack;
		}
		
		public bool IsSlot2PreView()
		{
			return this.packViewType == PackViewType.PreviewSlot2Pack;
		}
		
		public bool IsDetailView()
		{
			return this.packViewType == PackViewType.DetailPack;
		}
		
		public void Disable()
		{
			this.obj.SetActive(false);
		}
		
		public void Enable()
		{
			this.obj.SetActive(true);
		}
		
		public virtual void Init(VariableShopOfferItemRawData data)
		{
			this.data = data;
			if (this.IsDetailView()) {
				// Hides every detail pack, including this one; only this one is re-enabled at the
				// end.
				listDetaiviewObj.DoForEach(delegate(PackView e) {
					e.Disable();
				});
				detailPack = this;
				// Needs PackView.slotView set already, because the availability text compares
				// against that slot's bought count.
				this.SetAvailableBuyingTime();
			}
			else {
				if (this.IsSlot1PreView()) {
					listSlot1PreviewObj.DoForEach(delegate(PackView e) {
						e.Disable();
					});
					previewSlot1Pack = this;
				}
				else {
					// Any role other than detail and slot-1 preview takes this branch.
					listSlot2PreviewObj.DoForEach(delegate(PackView e) {
						e.Disable();
					});
					previewSlot2Pack = this;
				}
			}
			this.Enable();
		}
		
		public abstract void SetGrayScale();
		
		public abstract void SetNormal();
		
		public void OnBuy()
		{
			// A bought count at or past the limit blocks buying: a limit of 3 with 3 bought
			// returns here.
			if (this.data.Avaiablebuytime <= PackView.slotView.GetBoughtTime()) {
				return;
			}
			switch (this.data.PRICETYPE) {
			// Non-diamond prices go through the in-app purchase service with the store id;
			// OnBuySuccess is not called on this path.
			default:
				ServiceLocator.Get<IAPService>().BuyProductID(this.data.Storepackid);
				break;
			case PriceType.Diamond:
				if (signalManager.playerData.Detail.diamond >= this.data.Pricecost) {
					// Diamonds are deducted by dispatching a negative amount before the success
					// handling runs.
					signalManager.changeDiamondSignal.Dispatch(-this.data.Pricecost);
					this.OnBuySuccess();
				}
				else {
					signalManager.popupController.Open(GamePopup.Shop);
					signalManager.dispatcher.Dispatch(GameEvent.OnDontEnoughDiamond);
				}
				break;
			}
		}
		
		public virtual void OnBuySuccess()
		{
			// Increments the active slot's counter first, so the text and status below see the new
			// count.
			PackView.slotView.BuySuccess();
			this.SetAvailableBuyingTime();
			if (this.data.PRICETYPE == PriceType.Diamond) {
				signalManager.dispatcher.Dispatch(GameEvent.OnBuyVariableShopDiamondItemsSuccess, this.data);
			}
		}
		
		private void SetAvailableBuyingTime()
		{
			// With a limit of 3 and one purchase made, this shows "2/3 Available".
			ServiceLocator.Get<SaleOffPopUpMediator>().view.detailView.SetAvailableBuyingTime(string.Concat(new object[] {
				this.data.Avaiablebuytime - PackView.slotView.GetBoughtTime(),
				"/",
				this.data.Avaiablebuytime,
				" Available"
			}));
			if (this.data.Avaiablebuytime <= PackView.slotView.GetBoughtTime()) {
				PackView.slotView.SetStatus();
			}
			this.SetStatus();
			ServiceLocator.Get<SaleOffPopUpMediator>().view.detailView.SetStatus();
		}
		
		private void SetStatus()
		{
			if (this.data.Avaiablebuytime <= PackView.slotView.GetBoughtTime()) {
				this.SetGrayScale();
			}
			else {
				this.SetNormal();
			}
		}
		
		public void DoOpenChests()
		{
			// Adds each chest count from the offer to the player's unopened totals, then
			// dispatches the multi-chest opening signal with 1.5.
			signalManager.playerData.OtherInfo.totalNormalChestNotOpened += this.data.Commondchest;
			signalManager.playerData.OtherInfo.totalRareChestNotOpened += this.data.Rarechest;
			signalManager.playerData.OtherInfo.totalLegendaryChestNotOpened += this.data.Legendarychest;

			signalManager.openMultiChestSinal.Dispatch(1.5f);
		}
	}
}
