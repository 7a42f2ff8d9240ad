/*
 * Runs the sale-off popup's two rotating shop offer slots. When game data loads, it prepares the
 * offer data and requests new offers if a slot's refresh period has passed. When the popup opens,
 * it fills each slot, shows its countdown and starts a coroutine that refills that slot when the
 * countdown ends. All slot timing goes through GetCurrentDay, and each slot's last refresh day and
 * pack type are kept in playerData.OtherInfo. Store prices go into a shared table once IAP
 * initialization succeeds, and the buy-success listener is attached only while the popup is open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VellaDor.Database.Google;
using VellaDor.Service;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using UnityEngine;
using UnityEngine.Purchasing;
using strange.extensions.mediation.impl;
using Vellador.TypeOfPackExtension;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace VellaDor.Zombie.UI
{
	public class SaleOffPopUpMediator : EventMediator, IPopupView
	{
		/// <summary>
		/// Whole-day offset added to every day computed by GetCurrentDay, kept in PlayerPrefs under
		/// "SaleOffCheatValue" so it survives restarts; defaults to 0.
		/// </summary>
		int cheatValue
		{
			get
			{
				return PlayerPrefs.GetInt ("SaleOffCheatValue", 0);
			}
			set
			{
				PlayerPrefs.SetInt ("SaleOffCheatValue", value);
			}
		}

		/// <summary>
		/// Shift of -7/24 of a day (minus 7 hours) applied to the day count.
		/// </summary>
		float PSTValue = -7.0f / 24.0f;
		/// <summary>
		/// One third of a day (8 hours); slot refresh boundaries fall this far past each whole day.
		/// </summary>
		float refreshValue = 1.0f / 3.0f;

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.SaleOff, this);
			ServiceLocator.Set<SaleOffPopUpMediator> (this);

			// Hidden until Open makes it visible.
			gameObject.SetActive (false);
			IAPService.OnInitializationFinished += OnInitializationFinished;

			dispatcher.AddListener (GameEvent.LoadDataSuccess, LoadDataSuccess);
			view.detailView.btnBuy.OnClick += OnButtonBuyClick;
			view.detailView.btnBack.OnClick += OnButtonBackClick;

			view.btnDailyReward.OnClick += OnButtonDailyRewardClick;

			dispatcher.AddListener (GameEvent.IAPService, OnIAPService);

			// The next-day button and the player-type label start hidden; Open does not re-show
			// them.
			view.btnGoToNextDay.gameObject.SetActive (false);
			view.typeOfPlayerText.gameObject.SetActive (false);

			view.InitPack ();
		}

		public void OnIAPService (IEvent payLoad)
		{
			SetTypeOfPlayerText ();
		}

		public void OnButtonDailyRewardClick ()
		{
			popupController.Open (GamePopup.DailyReward);
		}


		/// <summary>
		/// Moves the shared day offset forward by one whole day and rebuilds both slots, so any
		/// slot whose refresh period is now exceeded gets a new offer.
		/// </summary>
		public void OnGoToNextDayClick ()
		{
			cheatValue++;
			InitData ();
		}

		public void OnButtonBackClick ()
		{
			view.DoOpenPreviewView ();
		}

		public void OnButtonBuyClick ()
		{
			PackView.detailPack.OnBuy ();
		}

		/// <summary>
		/// Prepares offer data and decides whether new offers are due. variableShopOfferData.Init
		/// must run before any slot is built.
		/// </summary>
		public void LoadDataSuccess ()
		{
			PackView.signalManager = ServiceLocator.Get<SignalManager> ();
			variableShopOfferData.Init ();
			double currentDay = GetCurrentDay ();

			// If slot 1's last refresh day is ahead of the current day, the persisted offset grows
			// one day at a time until it is not. For example, a stored day 2.5 ahead takes three
			// passes and adds 3 to cheatValue.
			while (currentDay - playerData.OtherInfo.variableShopLastDateRefreshSlot1 < 0) {
				cheatValue++;
				currentDay = GetCurrentDay ();
			}

			if (currentDay - playerData.OtherInfo.variableShopLastDateRefreshSlot1 > 
					VariableShopData.TIME_TO_REFRESH_SLOT_1 || 
					currentDay - playerData.OtherInfo.variableShopLastDateRefreshSlot2 > 
					VariableShopData.TIME_TO_REFRESH_SLOT_2) 
			{
				dispatcher.Dispatch (GameEvent.GetNewOffer);
			}
		}

		/// <summary>
		/// Ticks from AlleyDateTime converted to fractional days, plus the day offset and the -7
		/// hour shift.
		/// </summary>
		double GetCurrentDay ()
		{
			return  TimeSpan.FromTicks (AlleyDateTime.UtcNowTicks ()).TotalDays + cheatValue + PSTValue;
		}

		public void InitData ()
		{
			InitSlot1Data ();
			InitSlot2Data ();
		}

		public void InitSlot1Data ()
		{
			InitSlot (ref playerData.OtherInfo.variableShopLastDateRefreshSlot1, VariableShopData.TIME_TO_REFRESH_SLOT_1,
					ref playerData.OtherInfo.variableShopSlot1Type, view.previewView.slot1View);
		}

		public void InitSlot2Data ()
		{
			InitSlot (ref playerData.OtherInfo.variableShopLastDateRefreshSlot2, 
					VariableShopData.TIME_TO_REFRESH_SLOT_2, ref playerData.OtherInfo.variableShopSlot2Type, 
					view.previewView.slot2View);
		}
		
		/// <summary>
		/// Refreshes one slot in place through the ref fields. If more than timeToRefresh days have
		/// passed, it draws new data, stores its pack type and snaps the refresh day. Otherwise,
		/// the first time only, it rebuilds the slot from the stored type. Each call then sets the
		/// countdown and starts a fresh timer coroutine.
		/// </summary>
		void InitSlot (ref double LastDateRefreshSlot, double timeToRefresh, 
						ref int slotType, SlotView slotView)
		{
			double currentDay = GetCurrentDay ();

			// Days left until the next boundary. For example, with timeToRefresh 1 and currentDay
			// 100.5: (100.5 - 0.333) % 1 = 0.167, so 0.833 days remain.
			double remainTimeInDay = timeToRefresh - (currentDay -refreshValue) % timeToRefresh ;
			
			VariableShopOfferItemRawData data;
			if (currentDay - LastDateRefreshSlot > timeToRefresh) {
				data = variableShopOfferData.GetNewSlotData (slotView);
				slotType = (int)data.TYPEOFPACK;
				// Snaps to the last whole day plus one third. For example, 100.5 gives
				// floor(100.167) + 0.333 = 100.333.
				LastDateRefreshSlot = Math.Floor (currentDay - refreshValue) + refreshValue;
				view.previewView.slot2View.weaponPreview.hadWeapon = false; //make sure invisible
				view.InitSlot (data, slotView);

				dispatcher.Dispatch (GameEvent.GetNewOffer);
			} else if (!slotView.beenInit) {
				data = variableShopOfferData.GetSlotDataByType ((TypeOfPack)slotType);
				variableShopOfferData.SetSlotData (data, slotView);
				// Weapon details are shown only on slot2View, found by the name saved in
				// slot2WeaponName.
				if (data.TYPEOFPACK.IsWeaponPack ()) {
					view.previewView.slot2View.weaponPreview.weaponData = weaponAndAbilityCollection.weaponCollection.data.Find (e => e.Name == playerData.OtherInfo.slot2WeaponName);
					view.previewView.slot2View.weaponPreview.hadWeapon = true;
				}
				view.InitSlot (data, slotView);
			}
			slotView.SetTimeRemain (remainTimeInDay);
			// Every call adds a coroutine; they are stopped only by Close.
			StartCoroutine (GetNewOffer (remainTimeInDay, slotView));
		}

		/// <summary>
		/// Counts down in 60-second waits, so it fires up to a minute late. For example, 0.01 day =
		/// 864 s takes 15 waits (900 s). It then re-runs the matching slot's init, which starts the
		/// next countdown.
		/// </summary>
		IEnumerator GetNewOffer (double dayTime, SlotView slotView)
		{
			double totalSeconds = TimeSpan.FromDays (dayTime).TotalSeconds;
			int passingTime = 60;
			while (totalSeconds > 0) {
				yield return new WaitForSeconds (passingTime);
				totalSeconds -= passingTime;
			}
			dispatcher.Dispatch (GameEvent.GetNewOffer);
			if (slotView is VariableShopSlot1View) {
				InitSlot1Data ();
			} else {
				InitSlot2Data ();
			}
		}

		/// <summary>
		/// Buckets the player by totalMoneyUsed: exactly 0, below 10, or anything else.
		/// </summary>
		public void SetTypeOfPlayerText ()
		{
			if (playerData.OtherInfo.totalMoneyUsed == 0) {
				view.typeOfPlayerText.text = "small player";
			} else if (playerData.OtherInfo.totalMoneyUsed < 10) {
				view.typeOfPlayerText.text = "medium player";
			} else {
				view.typeOfPlayerText.text = "big player";
			}
		}

		/// <summary>
		/// Attached by Open and detached by Close, so a purchase event is passed to the detail pack
		/// only while the popup is shown.
		/// </summary>
		void OnBuySuccess ()
		{
			PackView.detailPack.OnBuySuccess ();
			SetTypeOfPlayerText ();
		}

		public void Close ()
		{
			// Stops the slot countdown coroutines started by InitSlot.
			StopAllCoroutines ();
			PopupController.CloseWithAnimate (transform);
			dispatcher.RemoveListener (GameEvent.IAPService, OnBuySuccess);
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			// Slots must be built before the preview view is shown.
			InitData ();
			SetTypeOfPlayerText ();
			view.DoOpenPreviewView ();
			PopupController.OpenWithAnimate (transform);
			dispatcher.AddListener (GameEvent.IAPService, OnBuySuccess);
		}

		public GamePopup Name {
			get {
				return GamePopup.SaleOff;
			}
		}

		#region IAP

		private void OnInitializationFinished (bool success)
		{
			// Prices are filled only when initialization succeeded and a store controller exists.
			if (ServiceLocator.Get<IAPService>().StoreController == null || !success) {
				return;
			}
			VariableShopOfferItemRawData slot1Data = variableShopOfferData.GetSlot1Data ();
			VariableShopOfferItemRawData slot2Data = variableShopOfferData.GetSlot2Data ();

			foreach (VariableShopOfferItemRawData data in variableShopOfferData.GetIAPListPack ()) {
				// Looks up each IAP pack's store product by its store-specific id.
				Product product = ServiceLocator.Get<IAPService> ().StoreController.products.WithStoreSpecificID (data.Storepackid);
				try {
					// Stores the price with up to two decimals followed directly by the ISO code,
					// e.g. 0.99 and "USD" give "0.99USD". If anything here throws, that pack's
					// entry is left as it was.
					VariableShopStringValue.priveOfIAPPack [data.TYPEOFPACK] = 
						product.metadata.localizedPrice.ToString ("0.##") + product.metadata.isoCurrencyCode;
				} catch (Exception) {
				}
			}
		}

		#endregion
		private int weaponQuantity;
		private string slot1Price;
		private string slot2Price;

		/// <summary>
		/// Owned by this mediator and initialized in LoadDataSuccess.
		/// </summary>
		VariableShopData variableShopOfferData = new VariableShopData ();

		#region View

		[Inject]
		public SaleOffPopUpView view { get; set; }

		#endregion

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IGlobalGameState gameState { get; set; }

		[Inject]
		public IWeaponAndAbilityCollection weaponAndAbilityCollection { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolBoxSignal { get; set; }

		[Inject]
		public OpenChestSignal openChestSignal { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		[Inject]
		public ChangeWeaponAndAblityCardQuantitySignal changeWeaponAndAbilityCardQuantitySignal { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }
	}
}
