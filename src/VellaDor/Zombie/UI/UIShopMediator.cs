/*
 * Runs the in-game shop popup. It builds scrollable lists of gas, survivor and diamond upgrade
 * items, plus chest items, and enables each entry only when the player holds enough of that
 * currency and, for room-bound items, has the rooms the item needs. OnRegister caches the scroll
 * content transforms and wires listeners. OnLoadDataSuccess then builds the data lists and view
 * pools and deactivates the popup, so every later OnEnable re-sorts and rebinds the pooled views,
 * showing at most ten per list. Purchase events shift data through those views. Quick buy buys the
 * leading affordable run in one batch, with the static InQuickBuy flag suppressing per-item
 * rearranging meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VellaDor.Big;
using VellaDor.UI;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.Service.Server;
using DG.Tweening;
using I2.Loc;
using LinqTools;
using strange.extensions.mediation.impl;
using strange.extensions.pool.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using TMPro;
using UI.Component;
using UI.Component.Debugger;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	public class UIShopMediator : EventMediator, IPopupView
	{
		[Inject]
		public UIShopView view { get; set; }

		[Inject]
		public BuyItemSignal buyItemSignal { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		/// <summary>
		/// Same injected type as roomViewModelCollection below; this one is read only by
		/// IsAvaiableRoomwithMissingBluePrint, while the bonus methods use roomViewModelCollection.
		/// </summary>
		[Inject]
		public RoomViewModelCollection roomViewModel { get; set; }

		[Inject]
		public TotalItemData totalItemData { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public OpenBluePrintBoxSignal openBluePrintBoxSignal { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }

		[Inject]
		public INotificationService notificationService { get; set; }
		[Inject]
		public IRoutineRunner routineRunner { get; set; }
		[Inject]
		public PlayerDataResponse playerDataResponse { get; set; }
		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }
		/// <summary>
		/// Despite its name this holds a ChangeSurvivorSignal, and OnSurvivorBuyQuick sends the
		/// total survivor spend through it.
		/// </summary>
		[Inject]
		public ChangeSurvivorSignal changeDiamondSignal { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModelCollection { get; set; }


		/// <summary>
		/// Pools of instantiated item views per list; GenerateItem fills them on first build and
		/// GenerateItemBaseOnOriginal reuses them by index, instantiating more only when a list
		/// needs a slot it lacks. Surplus views are hidden rather than destroyed.
		/// </summary>
		List<UIItemElementView> gasObjectOrginalCollection;
		List<UIItemElementView> survivorObjectOrginalCollection;
		List<UIItemElementView> diamondObjectOrginalCollection;
		List<UIItemElementView> chestObjectOrginalCollection;

		/// <summary>
		/// The views currently shown for each list, in display order; after generation view i is
		/// bound to data item i. Purchases shrink these lists while the pools keep every view.
		/// </summary>
		public List<UIItemElementView> survivorItemViewCollection;
		ListItemData survivorItemDataCollection;
		public List<UIItemElementView> gasItemViewCollection;
		ListItemData gasItemDataCollection;
		public List<UIItemElementView> diamondItemViewCollection;
		ListItemData diamondItemDataCollection;
		public List<UIItemElementView> chestItemViewcollection;
		ListItemData chestItemDataCollection;
		/// <summary>
		/// Tap upgrade tiers whose value exceeds the current tap bonus, sorted ascending by
		/// ItemValue in OnLoadDataSuccess so a purchase can find the next tier up.
		/// </summary>
		List<ItemData> tapItemDataCollection;
		/// <summary>
		/// Car upgrade tiers above the current distance bonus, kept in the order of the original
		/// diamond collection.
		/// </summary>
		List<ItemData> carItemUpdateCollection;
		/// <summary>
		/// ThreeBoxes and SpecialBluePrintBox items set aside so GenerateOnEnable can add them to
		/// the diamond list once the ninth room is unlocked.
		/// </summary>
		List<ItemData> toolBoxDataCollection;
		/// <summary>
		/// CarUpgrade entries held back until the player has finished moving on at least once.
		/// </summary>
		List<ItemData> carDataCollection;


		/// <summary>
		/// The gas OneBox item, pulled out of the gas data list so it is not sorted with the
		/// others; GenerateOnEnable reinserts it only when the ninth room is unlocked.
		/// </summary>
		ItemData oneToolBoxGas;
		GameObject itemTemplate;
		/// <summary>
		/// ID of the data item bound to the last shown view per list; ReArrangeItemWhenBuySuccess
		/// looks it up to pick the next data item to slide into the freed slot.
		/// </summary>
		int lastGasItemID;
		int lastDiamondItemID;
		int lastSurvivorItemID;

		/// <summary>
		/// The "Content" child of each scroll area, cached in OnRegister; OnEnable moves each back
		/// to x 0, y 0 before rebinding.
		/// </summary>
		Transform gasContent;
		Transform survivorContent;
		Transform diamondContent;

		/// <summary>
		/// Set only by GenerateItem: the last affordable TapUpgrade view priced below 1 and the
		/// last affordable CarUpgrade view among the first ten built.
		/// </summary>
		public UIItemElementView firstArmyFingerItem;
		public UIItemElementView firstCarItemUgrade;

		/// <summary>
		/// How many leading items of the gas and survivor data lists quick buy will purchase,
		/// computed by SetQuickBuy and consumed by the two quick-buy handlers.
		/// </summary>
		int amountOfGasItemAbleToBuy;
		int amountOfSurvivalItemAbleToBuy;
		/// <summary>
		/// A quick-buy button is shown only when at least this many leading items fit the budget.
		/// </summary>
		const int MIN_TO_QUICK_BUY = 25;
		/// <summary>
		/// True only while a quick-buy handler is dispatching buy signals;
		/// ReArrangeItemWhenBuySuccess returns at once while it is set, because the handler
		/// rearranges the whole batch itself afterwards.
		/// </summary>
		public static bool InQuickBuy;

		[Inject(SocialServiceProvider.GooglePlay)] public ISocialService gameSocialService
		{
			get;
			set;
		}

		/// <summary>
		/// Subscribes to shop tab changes through the ServiceLocator and labels the game-service
		/// button.
		/// </summary>
		private void Start()
		{
			ServiceLocator.Get<ShopViewToggleGroup>().ToggleGroup.OnChange += OnTabChanged;

				view.settings.btnGameCenter.GetComponentInChildren<TextMeshPro>().text = "Google Play Games";

		}

		/// <summary>
		/// Hides the buy-all message, then shows it again for tab 2 or tab 4 when that list has no
		/// views left; tab 1 refreshes the login and sync icons from the current login and network
		/// state.
		/// </summary>
		void OnTabChanged(tk2dUIToggleButtonGroup obj)
		{
			view.buyAll.SetActive(false);

			if (obj.SelectedIndex == 2)//Gas Shop
			{
				if (gasItemViewCollection.Count == 0)
				{
					view.EnableBuyAllMess(2);
				}
			}
			else if (obj.SelectedIndex == 4)
			{
				if (survivorItemViewCollection.Count == 0)
				{
					view.EnableBuyAllMess(4);
				}
			}
			else if (obj.SelectedIndex == 1)
			{
				Debugger.Log("One ");
				if (!gameSocialService.IsLogin)
				{
					view.settings.btnGameCenter.GetComponent<tk2dBaseSprite>().SetSprite(IconName.GameCenterOff);
				}
				else
				{
					view.settings.btnGameCenter.GetComponent<tk2dBaseSprite>().SetSprite(IconName.GameCenterOn);
				}

				// Sync is offered only when both a network connection and a login are present;
				// either missing shows the off icon and the unable text.
				if (HTTP.HTTPRequestManager.IsInternetAvailable() && gameSocialService.IsLogin)
				{
					view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOn);
					LbCloudInfoAble();

				}
				else
				{
					LbCloudInfoUnable();
					view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOff);
				}
			}
		}

		void LbCloudInfoAble()
		{
			view.settings.lbCloudInfo.text = ScriptLocalization.Get("TID_ABLE_TO_SYNC_INFO_ANDROID");

		}

		void LbCloudInfoUnable()
		{
			view.settings.lbCloudInfo.text = ScriptLocalization.Get("TID_UNABLE_TO_SYNC_INFO_ANDROID");
		}

		void OnDisable()
		{
		}

		/// <summary>
		/// Re-sorts and rebinds all three item lists. It runs from OnEnable and on
		/// UnlockRoomSuccess, so it can run repeatedly and must not add duplicate entries.
		/// </summary>
		public void GenerateOnEnable()
		{
			
			try
			{
				
				// Pull the OneBox out first if an earlier call reinserted it, so it is neither
				// sorted among the other gas items nor inserted twice.
				if (gasItemDataCollection != null)
				{
					if (gasItemDataCollection.Find(e => e.ItemType == ItemType.OneBox) != null)
					{
						oneToolBoxGas = gasItemDataCollection.Find(e => e.ItemType == ItemType.OneBox);
						gasItemDataCollection.Remove(oneToolBoxGas);
					}

				}

				if (playerData.OtherInfo.IsUnlocked9thRoom)
				{

					// Order matters here. When the player can afford the OneBox, sorting before
					// inserting it leaves it at index 0 ahead of everything. Otherwise it is
					// inserted first, so the sort's partition moves it back among the unaffordable
					// items and price-sorts it there.
					if (playerData.Detail.gas >= oneToolBoxGas.BigPrice)
					{
						SortItemList(gasItemDataCollection, playerData.Detail.gas);
						gasItemDataCollection.Insert(0, oneToolBoxGas);
					}
					else
					{
						gasItemDataCollection.Insert(0, oneToolBoxGas);
						SortItemList(gasItemDataCollection, playerData.Detail.gas);
					}
				}
				else
				{
					SortItemList(gasItemDataCollection, playerData.Detail.gas); // Sort Gas Item
				}

				// Survivor items get the same partition-then-price sort against the survivor
				// count.
				SortItemList(survivorItemDataCollection, playerData.Detail.survivor); // Sort Survivor Item

				GenerateItemBaseOnOriginal(survivorObjectOrginalCollection, survivorItemViewCollection, survivorItemDataCollection, playerData.Detail.survivor, view.survivorCollection, ref lastSurvivorItemID);
				GenerateItemBaseOnOriginal(gasObjectOrginalCollection, gasItemViewCollection, gasItemDataCollection, playerData.Detail.gas, view.gasCollection, ref lastGasItemID);


				if (playerData.OtherInfo.IsUnlocked9thRoom)
				{
					// Adds the set-aside box items only when none is already present, so repeated
					// calls do not duplicate them.
					if (diamondItemDataCollection.FindAll(e => e.ItemType == ItemType.ThreeBoxes || e.ItemType == ItemType.SpecialBluePrintBox).Count == 0)
					{
						diamondItemDataCollection.AddRange(toolBoxDataCollection);

					}

				}

				if (playerData.OtherInfo.LifeTimeMovingOnFinished != 0)
				{
					// Car upgrades return after the first move-on and only while the car level is
					// below 5, again only if none are already listed.
					if (diamondItemDataCollection.FindAll(e => e.ItemType == ItemType.CarUpgrade).Count == 0 && playerData.Car.Level < 5)
					{
						diamondItemDataCollection.AddRange(carDataCollection);
					}
				}

				// The diamond list is ordered by a fixed icon sequence rather than by price.
				SortDamondListByOrder(diamondItemDataCollection);

				GenerateItemBaseOnOriginal(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);

				// Binding does not set enable states, so all three lists are re-evaluated against
				// current currency here.
				OnUpdateGas();
				OnUpdateSurvivor();
				OnUpdateDiamond();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Chest views come from the chest shop view; each is bound to the chest data item whose
		/// Description equals the view's GameObject name.
		/// </summary>
		private void GenerateChest()
		{
			chestItemViewcollection = view.chestShop.chestCollectionView;

			for (int i = 0; i < chestItemViewcollection.Count; i++)
			{
				chestItemViewcollection[i].Init(chestItemDataCollection.Find(e => e.Description == chestItemViewcollection[i].name));
			}
		}


		/// <summary>
		/// Runs every time the popup is activated. It relies on OnRegister having cached the
		/// content transforms and on OnLoadDataSuccess having built the lists.
		/// </summary>
		private void OnEnable()
		{
			GenerateOnEnable();
			gasContent.localPosition = new Vector3(0, 0, -0.1f);
			survivorContent.localPosition = new Vector3(0, 0, -0.1f);
			diamondContent.localPosition = new Vector3(0, 0, -0.1f);

			// An item is enabled when affordable and either its first RoomID is -1 or any one of
			// its listed rooms is unlocked. For example, RoomID {3,5} with only room 3 unlocked is
			// enabled here, while CheckRoomContains, used by quick buy and sorting, needs every
			// listed room.
			if (gasItemViewCollection != null)
			{
				for (int i = 0; i < gasItemViewCollection.Count; i++)
				{
					if (playerData.Detail.gas >= gasItemViewCollection[i].itemData.BigPrice)
					{
						if (gasItemViewCollection[i].itemData.RoomID[0] == -1)
						{
							gasItemViewCollection[i].SetEnableState();
						}
						else
						{
							bool isUnlocked = false;
							for (int j = 0; j < gasItemViewCollection[i].itemData.RoomID.Count; j++)
							{
								if (playerData.Detail.roomIDUlockedCollection.Contains(gasItemViewCollection[i].itemData.RoomID[j]))
								{
									isUnlocked = true;
									break;
								}
							}
							if (isUnlocked)
							{
								gasItemViewCollection[i].SetEnableState();
							}
							else
							{
								gasItemViewCollection[i].SetDisableState();
							}
						}
					}
					else
					{
						gasItemViewCollection[i].SetDisableState();
					}
				}
			}

			if (diamondItemViewCollection != null)
			{
				OnUpdateDiamond();
			}

			if (survivorItemViewCollection != null)
			{
				for (int i = 0; i < survivorItemViewCollection.Count; i++)
				{
					if (playerData.Detail.survivor >= survivorItemViewCollection[i].itemData.BigPrice)
					{
						if (survivorItemViewCollection[i].itemData.RoomID[0] == -1)
						{
							survivorItemViewCollection[i].SetEnableState();
						}
						else
						{
							var isUnlocked = false;

							for (var j = 0; j < survivorItemViewCollection[i].itemData.RoomID.Count; j++)
							{
								if (playerData.Detail.roomIDUlockedCollection.Contains(survivorItemViewCollection[i].itemData.RoomID[j]))
								{
									isUnlocked = true;
									break;
								}
							}
							if (isUnlocked)
							{
								survivorItemViewCollection[i].SetEnableState();
							}
							else
							{
								survivorItemViewCollection[i].SetDisableState();
							}
						}
					}
					else
					{
						survivorItemViewCollection[i].SetDisableState();
					}
				}
			}

			// After the per-list states, the profit bonus event, toolbox label and quick-buy
			// buttons are refreshed.
			dispatcher.Dispatch(GameEvent.PermamentProfitBonus);
			OnUpdateToolBox();
			SetQuickBuy();

		}

		/// <summary>
		/// Walks each data list from its start, adding prices while the running total plus the next
		/// price stays strictly below the budget and the item's rooms are all unlocked, and stops
		/// at the first item that fails. Example: gas 100 and prices 10, 20, 30, 50 give totals 10,
		/// 30, 60, then 110 fails, so 3 items. The survivor budget is only 15% of survivors, so
		/// 1000 survivors allow 150. This relies on the lists being sorted so affordable items
		/// lead.
		/// </summary>
		private void SetQuickBuy()
		{
			BigDouble totalValue = 0L;
			amountOfGasItemAbleToBuy = 0;
			while (amountOfGasItemAbleToBuy < gasItemDataCollection.Count && totalValue + gasItemDataCollection[amountOfGasItemAbleToBuy].BigPrice < playerData.Detail.gas && CheckRoomContains(gasItemDataCollection[amountOfGasItemAbleToBuy]))
			{
				totalValue = totalValue + gasItemDataCollection[amountOfGasItemAbleToBuy].BigPrice;
				amountOfGasItemAbleToBuy++;
			}

			totalValue = 0L;
			amountOfSurvivalItemAbleToBuy = 0;
			while (amountOfSurvivalItemAbleToBuy < survivorItemDataCollection.Count && totalValue + survivorItemDataCollection[amountOfSurvivalItemAbleToBuy].BigPrice < playerData.Detail.survivor * 0.15f && CheckRoomContains(survivorItemDataCollection[amountOfSurvivalItemAbleToBuy]))
			{
				totalValue = totalValue + survivorItemDataCollection[amountOfSurvivalItemAbleToBuy].BigPrice;
				amountOfSurvivalItemAbleToBuy++;
			}

			view.btnGasQuickBuy.transform.parent.gameObject.SetActive(amountOfGasItemAbleToBuy >= MIN_TO_QUICK_BUY);
			view.btnSurvivalQuickBuy.transform.parent.gameObject.SetActive(amountOfSurvivalItemAbleToBuy >= MIN_TO_QUICK_BUY);
		}

		/// <summary>
		/// Uses the singular text for zero or one toolbox and the plural text otherwise, with the
		/// count formatted in.
		/// </summary>
		private void OnUpdateToolBox()
		{
			var toolboxTeplate = playerData.Detail.toolbox <= 1 ? ScriptLocalization.Get("TID_POPUP_TOOXBOXVIEW_TOOLBOX") : ScriptLocalization.Get("TID_POPUP_TOOXBOXVIEW_TOOLBOXES");
			view.lbToolBoxes.text = string.Format(toolboxTeplate, playerData.Detail.toolbox);
		}

		/// <summary>
		/// Listeners that touch the item lists are added only in OnLoadDataSuccess, because the
		/// lists do not exist yet at this point. This method caches the content transforms,
		/// registers the mediator in the ServiceLocator and starts the settings icons in the off
		/// state.
		/// </summary>
		public override void OnRegister()
		{
			dispatcher.AddListener(GameEvent.UnlockRoomSuccess, GenerateOnEnable);
			dispatcher.AddListener(GameEvent.UpdateToolbox, OnUpdateToolBox);
			dispatcher.AddListener(GameEvent.OnDontEnoughDiamond, OnDontEnoughDiamond);

			view.diamondCollection.Value = 0;
			gasContent = view.gasCollection.transform.FindChild("Content").transform;
			diamondContent = view.diamondCollection.transform.FindChild("Content").transform;
			survivorContent = view.survivorCollection.transform.FindChild("Content").transform;
			view.survivorCollection.Value = 0;

			dispatcher.AddListener(GameEvent.LoadDataSuccess, OnLoadDataSuccess);
			dispatcher.AddListener(GameEvent.MovingOnFinished, OnMovingOnFinished);

			ServiceLocator.Set<UIShopMediator>(this);

			view.survivorConfirm.Init();
			LbCloudInfoUnable();
			view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOff);

			// On a game-service login event the icons change only when the login succeeded; when
			// not logged in they are left unchanged.
			dispatcher.AddListener(GameEvent.LoginToGameService, () =>
					{
						if (gameSocialService.IsLogin)
						{

							view.settings.btnGameCenter.GetComponent<tk2dBaseSprite>().SetSprite(IconName.GameCenterOn);
							if (HTTP.HTTPRequestManager.IsInternetAvailable())
							{
								LbCloudInfoAble();
								view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOn);
							}
							else
							{
								LbCloudInfoUnable();
								view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOff);
							}
						}
					});
			// After a resume the icons are rechecked on a coroutine after a one-second delay.
			dispatcher.AddListener(GameEvent.GameResume, payLoad => { routineRunner.StartCoroutine(ReCheckIconState()); });

			view.settings.btnContactUs.OnClick += () => { view.SendEmail(); };

			// Sync works only when logged in. It shows the activity indicator, requests this
			// player's data from the server with the device identifier, and opens the ProgressSync
			// popup on success; both the success and failure callbacks stop the indicator.
			view.settings.btnSync.OnClick += () =>
					{
						if (gameSocialService.IsLogin)
						{
							Handheld.StartActivityIndicator();

							string deviceID = SystemInfo.deviceUniqueIdentifier;
							ServiceLocator.Get<ProgressSyncPopupMediator>().GetPlayerDataFromServer(playerData.OtherInfo.PlayerID, deviceID,
								(response) =>
								{
									ServiceLocator.Get<ProgressSyncPopupMediator>().view.AllowToClose();
									popupController.Open(GamePopup.ProgressSync);
									Debugger.Log("Success");
									Handheld.StopActivityIndicator();
								},
								() =>
								{
									Debugger.Log("Failed");
									Handheld.StopActivityIndicator();
								});
						}
					};


			view.btnGasQuickBuy.OnClick += OnGasBuyQuick;
			view.btnSurvivalQuickBuy.OnClick += OnSurvivorBuyQuick;
			view.statsView.btnOpenToolBox.OnClick += ShopView_statsView_btnOpenToolBox_OnClick;
		}

		/// <summary>
		/// Buys the first amountOfGasItemAbleToBuy gas items in one batch. The OneBox, which can
		/// sit at index 0 and be counted by SetQuickBuy, is skipped, so 26 counted items with the
		/// OneBox first buy 25. The summed price is then sent as one negative gas change before the
		/// list is rearranged once.
		/// </summary>
		private void OnGasBuyQuick()
		{
			InQuickBuy = true;

			BigDouble totalValue = 0;
			for (int i = 0; i < amountOfGasItemAbleToBuy; i++)
			{
				if (gasItemDataCollection[i].ItemType != ItemType.OneBox)
				{
				buyItemSignal.Dispatch(gasItemDataCollection[i]);
				totalValue = totalValue + gasItemDataCollection[i].BigPrice;

				}

			}


			InQuickBuy = false;

			ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_in_game_upgarde);
			view.btnGasQuickBuy.transform.parent.gameObject.SetActive(false);
			changeGasSignal.Dispatch(-1 * totalValue, true);
			dispatcher.Dispatch(GameEvent.OnChangeRevenuerate);
			// The data and views are rearranged once for the whole batch because InQuickBuy kept
			// the per-item handler from doing it.
			ReArrangeItemWhenQuickBuySuccess(playerData.Detail.gas, amountOfGasItemAbleToBuy, gasItemViewCollection, gasItemDataCollection, ref lastGasItemID);
			ReCalculateContentLengthForScrollView(gasItemViewCollection, view.gasCollection);

		}

		/// <summary>
		/// Survivor counterpart of OnGasBuyQuick with no OneBox to skip; the summed price goes out
		/// as one negative change through changeDiamondSignal.
		/// </summary>
		private void OnSurvivorBuyQuick()
		{
			InQuickBuy = true;
			BigDouble totalValue = 0;
			for (int i = 0; i < amountOfSurvivalItemAbleToBuy; i++)
			{
buyItemSignal.Dispatch(survivorItemDataCollection[i]);
				totalValue = totalValue + survivorItemDataCollection[i].BigPrice;
			}

			InQuickBuy = false;

			ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.SFX_in_game_upgarde);
			view.btnSurvivalQuickBuy.transform.parent.gameObject.SetActive(false);
			changeDiamondSignal.Dispatch(-1 * totalValue);
			dispatcher.Dispatch(GameEvent.OnChangeRevenuerate);
			ReArrangeItemWhenQuickBuySuccess(playerData.Detail.survivor, amountOfSurvivalItemAbleToBuy, survivorItemViewCollection, survivorItemDataCollection, ref lastSurvivorItemID);
			ReCalculateContentLengthForScrollView(survivorItemViewCollection, view.survivorCollection);
		}



		/// <summary>
		/// Drops the bought items from the head of the data list and rebinds the shown views to
		/// what follows. When the OneBox is at index 0 it was counted but not bought, so removal
		/// starts at 1 with one fewer item: 26 counted gives RemoveRange(1, 25), and view 0 keeps
		/// the OneBox. Rebound views are enabled only when their price is strictly below the
		/// currency and every listed room is unlocked.
		/// </summary>
		private void ReArrangeItemWhenQuickBuySuccess(BigDouble currenValue, int amountOfitem, List<UIItemElementView> itemViewCollection, ListItemData itemDataCollection, ref int lastItemID)
		{
			var firstID = 0;
			if (itemDataCollection[0].ItemType != ItemType.OneBox)
			{
				firstID = 0;
			}
			else
			{
				firstID = 1;
				amountOfitem--;
			}
			itemDataCollection.RemoveRange(firstID, amountOfitem);
			// Only as many views as there are remaining data items stay bound; with 3 items left
			// and 10 views, views 3 to 9 are hidden and removed.
			var count = Mathf.Min(itemDataCollection.Count, itemViewCollection.Count);

			for (int i = firstID; i < count; i++)
			{	
				itemViewCollection[i].itemData = itemDataCollection[i];
				itemViewCollection[i].Init(itemDataCollection[i]);
				if (itemViewCollection[i].itemData.BigPrice < currenValue && CheckRoomContains(itemViewCollection[i].itemData))
				{
					itemViewCollection[i].SetEnableState();
				}
				else
				{
					itemViewCollection[i].SetDisableState();
				}
			}

			// Views beyond the remaining data are hidden and dropped from the list.
			for (int i = count; i < itemViewCollection.Count; i++)
			{
				itemViewCollection[i].gameObject.SetActive(false);
			}
			itemViewCollection.RemoveRange(count, itemViewCollection.Count - count);
			if (itemViewCollection.Count == 0)
			{
				view.EnableBuyAllMess(view.toggleGroupButton.SelectedIndex);
			}

			// The last active view's item ID becomes the new lastItemID, so later single purchases
			// continue from it.
			if (itemViewCollection.FindLast(e => e.gameObject.activeSelf) != null)
			{
				lastItemID = itemViewCollection.FindLast(e => e.gameObject.activeSelf).itemID;
			}
		}


		/// <summary>
		/// Switches the shop to tab 0.
		/// </summary>
		public void OnDontEnoughDiamond()
		{
			view.toggleGroupButton.SelectedIndex = 0;

		}


		/// <summary>
		/// Switches the shop to tab 5.
		/// </summary>
		public void ImproveWeapon()
		{
			view.toggleGroupButton.SelectedIndex = 5;
		}


		/// <summary>
		/// Same icon logic as tab 1 in OnTabChanged, run one second after a resume.
		/// </summary>
		IEnumerator ReCheckIconState()
		{

			yield return new WaitForSeconds(1);
			if (!gameSocialService.IsLogin)
			{
				view.settings.btnGameCenter.GetComponent<tk2dBaseSprite>().SetSprite(IconName.GameCenterOff);
			}
			else
			{
				view.settings.btnGameCenter.GetComponent<tk2dBaseSprite>().SetSprite(IconName.GameCenterOn);
			}

			if (HTTP.HTTPRequestManager.IsInternetAvailable() && gameSocialService.IsLogin)
			{
				view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOn);
				LbCloudInfoAble();
			}
			else
			{
				LbCloudInfoUnable();
				view.settings.btnSync.GetComponent<tk2dBaseSprite>().SetSprite(IconName.SyncOff);

			}
		}

		/// <summary>
		/// The blueprint box popup opens only after the ninth room is unlocked; before that the
		/// unavailable popup opens instead.
		/// </summary>
		private void ShopView_statsView_btnOpenToolBox_OnClick()
		{

			if (playerData.OtherInfo.IsUnlocked9thRoom == false)
			{
				popupController.Open(GamePopup.BluePrintUnAvailable);
			}
			else
			{
				
				popupController.Open(GamePopup.OpenBlueBox);
			}
		}

		void OnMovingOnFinished()
		{
			ResetData();

		}

		/// <summary>
		/// On a move-on, the survivor and gas lists are refilled from the original collections in
		/// their original order and the box items are removed from the diamond list. Diamond pool
		/// views beyond the remaining diamond data are hidden, and all three lists are rebound.
		/// Survivor and gas views are bound from the original collections, which hold the same
		/// order the working lists were just refilled with.
		/// </summary>
		void ResetData()
		{
			view.buyAll.SetActive(false);

			survivorItemDataCollection.Clear();
			gasItemDataCollection.Clear();
			survivorItemDataCollection.AddRange(totalItemData.SurvivorOrginalItemCollection);
			gasItemDataCollection.AddRange(totalItemData.GasOrginalItemCollection);
			diamondItemDataCollection.RemoveAll(e => e.ItemType == ItemType.ThreeBoxes || e.ItemType == ItemType.SpecialBluePrintBox);

			survivorItemViewCollection = new List<UIItemElementView>();
			gasItemViewCollection = new List<UIItemElementView>();
			diamondItemViewCollection = new List<UIItemElementView>();

			for (int i = diamondItemDataCollection.Count; i < diamondObjectOrginalCollection.Count; i++)
			{
				diamondObjectOrginalCollection[i].gameObject.SetActive(false);
			}

			GenerateItemBaseOnOriginal(survivorObjectOrginalCollection, survivorItemViewCollection, totalItemData.SurvivorOrginalItemCollection, playerData.Detail.survivor, view.survivorCollection, ref lastSurvivorItemID);
			GenerateItemBaseOnOriginal(gasObjectOrginalCollection, gasItemViewCollection, totalItemData.GasOrginalItemCollection, playerData.Detail.gas, view.gasCollection, ref lastGasItemID);
			GenerateItemBaseOnOriginal(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);
		}

		/// <summary>
		/// Called once from OnLoadDataSuccess. Handlers are added with +=, so a second call would
		/// make each click toggle twice.
		/// </summary>
		void SetSettingsView()
		{

			view.settings.spMusic = view.settings.btnMusic.GetComponent<tk2dBaseSprite>();
			view.settings.spSFX = view.settings.btnSoundFX.GetComponent<tk2dBaseSprite>();
			view.settings.SetMusicState(playerData.Settings.isMusic);

			view.settings.SetSoundFXState(playerData.Settings.isSoundFX);

			view.settings.SetNoficationState(playerData.Settings.isNotification);

			view.settings.btnMusic.OnClick += OnMusicButtonClick;
			view.settings.btnSoundFX.OnClick += OnSoundButtonClick;
			view.settings.btnRateUs.OnRelease += OnRateUsButtonClick;
			// Turning notifications off also cancels every scheduled message; turning them on
			// schedules nothing here.
			view.settings.btnNotification.OnClick += () =>
					{
						playerData.Settings.isNotification = !playerData.Settings.isNotification;
						if (!playerData.Settings.isNotification)
						{
							notificationService.CancelAllMessage();
						}
						view.settings.SetNoficationState(playerData.Settings.isNotification);
					};
		}

		void OnMusicButtonClick()
		{
			playerData.Settings.isMusic = !playerData.Settings.isMusic;
			view.settings.SetMusicState(playerData.Settings.isMusic);
		}

		void OnSoundButtonClick()
		{
			playerData.Settings.isSoundFX = !playerData.Settings.isSoundFX;
			view.settings.SetSoundFXState(playerData.Settings.isSoundFX);
		}

		void OnRateUsButtonClick()
		{
			ServiceLocator.Get<RateUsPopupMediator>().RateUs();
		}

		/// <summary>
		/// Builds the shop once data has loaded. It adds the list-dependent listeners, registers
		/// the popup, prepares the data lists and instantiates the views, then deactivates the
		/// GameObject so each later opening runs OnEnable.
		/// </summary>
		void OnLoadDataSuccess()
		{
			dispatcher.AddListener(GameEvent.BuyAnItemSuccess, OnBuyAnItemSuccess);
			dispatcher.AddListener(GameEvent.UpdateSurvivor, OnUpdateSurvivor);
			dispatcher.AddListener(GameEvent.UpdateDiamond, OnUpdateDiamond);
			dispatcher.AddListener(GameEvent.UpdateGas, OnUpdateGas);

			SetSettingsView();

			popupController.PopupDict.Add(GamePopup.Shop, this);

			// The OneBox is taken out of the gas list at load; GenerateOnEnable decides whether it
			// comes back.
			gasItemDataCollection = totalItemData.GasItemCollection;
			oneToolBoxGas = gasItemDataCollection.Find(e => e.ItemType == ItemType.OneBox);
			gasItemDataCollection.Remove(oneToolBoxGas);

			survivorItemDataCollection = totalItemData.SurvivorItemCollection;
			diamondItemDataCollection = totalItemData.DiamondItemCollection;
			chestItemDataCollection = totalItemData.ChestItemCollection;
			// Tap and car upgrades are stripped from the diamond list so only one tier of each is
			// shown at a time.
			diamondItemDataCollection.RemoveAll(e => e.ItemType == ItemType.TapUpgrade || e.ItemType == ItemType.CarUpgrade);
			// The current tap bonus is halved when the fog-away bonus applies. A tap bonus of 4
			// then compares as 2, so tiers valued 3 and 5 qualify.
			var tapBonus = playerData.Bonus.IsApplyFogAway? playerData.Tap.ProfitBonus / 2f : playerData.Tap.ProfitBonus;
			tapItemDataCollection = totalItemData
					.DiamondOrginalItemCollection
					.FindAll(e => e.ItemType == ItemType.TapUpgrade && e.ItemValue > tapBonus);

			carItemUpdateCollection = totalItemData
					.DiamondOrginalItemCollection
					.FindAll(e => e.ItemType == ItemType.CarUpgrade
					              && e.ItemValue > playerData.Car.DistanceBonus);
			// The tier added is the first one in the original collection's order; the ascending
			// sort below affects only later next-tier lookups.
			if (tapItemDataCollection != null && tapItemDataCollection.Count > 0)
			{
				diamondItemDataCollection.Add(tapItemDataCollection[0]);
			}
			if (carItemUpdateCollection != null && carItemUpdateCollection.Count > 0)
			{
				diamondItemDataCollection.Add(carItemUpdateCollection[0]);
			}

			tapItemDataCollection.Sort((x, y) => x.ItemValue.CompareTo(y.ItemValue));
			SortDamondListByOrder(diamondItemDataCollection);

			// Box items are captured before they may be removed below, so GenerateOnEnable can add
			// them back later.
			toolBoxDataCollection = totalItemData.DiamondItemCollection.FindAll(e => e.ItemType == ItemType.ThreeBoxes || e.ItemType == ItemType.SpecialBluePrintBox);

			if (!playerData.OtherInfo.IsUnlocked9thRoom)
			{
				diamondItemDataCollection.RemoveAll(e => e.ItemType == ItemType.ThreeBoxes || e.ItemType == ItemType.SpecialBluePrintBox);
			}
			// Car entries are captured before being removed for players who have never moved on.
			carDataCollection = diamondItemDataCollection.FindAll(e => e.ItemType == ItemType.CarUpgrade);
			if (playerData.OtherInfo.LifeTimeMovingOnFinished == 0)
			{
				diamondItemDataCollection.RemoveAll(e => e.ItemType == ItemType.CarUpgrade);
			}

			survivorItemViewCollection = new List<UIItemElementView>();
			diamondItemViewCollection = new List<UIItemElementView>();
			gasItemViewCollection = new List<UIItemElementView>();
			gasObjectOrginalCollection = new List<UIItemElementView>();
			diamondObjectOrginalCollection = new List<UIItemElementView>();
			survivorObjectOrginalCollection = new List<UIItemElementView>();
			chestObjectOrginalCollection = new List<UIItemElementView>();

			itemTemplate = Resources.Load<GameObject>(ResourceConfig.ItemUpgradeTemplate);
			// GenerateItem instantiates fresh views, so it is used only for this first build;
			// later rebuilds reuse the pools through GenerateItemBaseOnOriginal.
			GenerateItem(survivorObjectOrginalCollection, survivorItemViewCollection, survivorItemDataCollection, itemTemplate, playerData.Detail.survivor, view.survivorCollection, ref lastSurvivorItemID);
			GenerateItem(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, itemTemplate, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);
			GenerateItem(gasObjectOrginalCollection, gasItemViewCollection, gasItemDataCollection, itemTemplate, playerData.Detail.gas, view.gasCollection, ref lastGasItemID);
			// Chests must be bound before OnUpdateDiamond, which also iterates the chest views.
			GenerateChest();

			OnUpdateGas();
			OnUpdateSurvivor();
			OnUpdateDiamond();
			gameObject.SetActive(false);
		}


		/// <summary>
		/// Moves items matching each icon name to the next front slot, in array order, by swapping.
		/// Example: [mightyFinger, car, collectSurvivors] becomes [collectSurvivors, car,
		/// mightyFinger], then mightyFinger is swapped to slot 1, giving [collectSurvivors,
		/// mightyFinger, car]. Icons not listed keep the remaining slots.
		/// </summary>
		void SortDamondListByOrder(ListItemData listItemData)
		{
			var strScriptOrder = new[] {
		"upgradeIcon_diamond_permanentPrrofit3x",
		"upgradeIcon_diamond_collectSurvivors",
		"upgradeIcon_diamond_3Blueprintboxes",
		"upgradeIcon_diamond_1SpecialBlueprintbox",
		"upgradeIcon_diamond_mightyFinger",
		"upgradeIcon_diamond_car",
		"upgradeIcon_diamond_moveClock7days",
		"upgradeIcon_diamond_moveClock24h",
		"upgradeIcon_diamond_moveClock4h"
			};

			var index = 0;
			for (var i = 0; i < strScriptOrder.Length; i++)
			{
				FindAndSwapInList(strScriptOrder[i], ref index, listItemData);
			}
		}

		/// <summary>
		/// Rebinds the visible list from the data list, reusing pool view i or instantiating one
		/// from itemTemplate when the pool is short, so itemTemplate must already be loaded. At
		/// most ten items are bound, laid out 18 units apart at y -3.3. Pool views past the data
		/// count are left as they are, and enable states are left to the OnUpdate methods.
		/// </summary>
		void GenerateItemBaseOnOriginal(List<UIItemElementView> originalViewCollection, List<UIItemElementView> itemViewCollection, ListItemData itemDataCollection, BigDouble currentPrice, tk2dUIScrollableArea parentView, ref int lastItemID)
		{
			Transform contentTransform = parentView.transform.FindChild("Content");
			itemViewCollection.Clear();
			for (int i = 0; i < 10; i++)
			{
				if (itemDataCollection.Count <= i)
				{
					break;
				}
				if (i >= originalViewCollection.Count)
				{

					GameObject newItem = GameObject.Instantiate(itemTemplate, Vector3.zero, Quaternion.identity) as GameObject;
					newItem.transform.SetParent(contentTransform);
					newItem.transform.localPosition = new Vector3((float)i * 18.0f, -3.3f, 0);
					newItem.transform.localScale = new Vector3(1, 1, 1);
					var itemView = newItem.GetComponent<UIItemElementView>();
					originalViewCollection.Add(itemView);
				}


				var itemData = itemDataCollection[i];
				originalViewCollection[i].transform.localPosition = new Vector3((float)i * 18.0f, -3.3f, 0);
				originalViewCollection[i].gameObject.SetActive(true);
				originalViewCollection[i].itemData = itemData;
				originalViewCollection[i].Init(itemData);
				originalViewCollection[i].gameObject.name = parentView.gameObject.name + "_" + itemData.ID;
				itemViewCollection.Add(originalViewCollection[i]);
				lastItemID = itemData.ID;

			}


			if (itemViewCollection.Count > 0)
			{
				var lastItem = itemViewCollection[itemViewCollection.Count - 1].gameObject.GetComponent<tk2dUILayout>();
				var firstItem = itemViewCollection[0].gameObject.GetComponent<tk2dUILayout>();
				// Content length is 17.8 per view plus 1, so ten views give 179.
				parentView.ContentLength = 17.8f * itemViewCollection.Count + 1f;
			}
		}

		/// <summary>
		/// First build of a list: instantiates a view for each of the first ten data items and adds
		/// it to both the visible list and the pool. Initial enable state compares currentPrice
		/// against Price, and the state is set before Init binds the data.
		/// </summary>
		void GenerateItem(List<UIItemElementView> originalViewCollection, List<UIItemElementView> itemViewCollection, ListItemData itemDataCollection, GameObject template, BigDouble currentPrice, tk2dUIScrollableArea parentView, ref int lastItemID)
		{
			Transform contentTransform = parentView.transform.FindChild("Content");
			for (var i = 0; i < itemDataCollection.Count; i++)
			{
				if (i == 10)
				{
					break;
				}
				var itemData = itemDataCollection[i];
				GameObject newItem = GameObject.Instantiate(template, Vector3.zero, Quaternion.identity) as GameObject;
				newItem.transform.SetParent(contentTransform);
				newItem.transform.localPosition = new Vector3((float)i * 18, -3.3f, 0);

				var itemView = newItem.GetComponent<UIItemElementView>();

				itemView.itemData = itemData;
				if (currentPrice >= itemData.Price)
				{
					if (itemData.ItemType == ItemType.TapUpgrade && itemData.Price < 1)
					{
						firstArmyFingerItem = itemView;
					}
					if (itemData.ItemType == ItemType.CarUpgrade)
					{
						firstCarItemUgrade = itemView;
					}
					itemView.SetEnableState();
				}
				else
				{
					itemView.SetDisableState();
				}
				itemView.Init(itemData);
				newItem.name = parentView.gameObject.name + "_" + itemData.ID;
				itemViewCollection.Add(itemView);
				originalViewCollection.Add(itemView);
				lastItemID = itemData.ID;
			}

			if (itemViewCollection.Count > 0)
			{
				var lastItem = itemViewCollection[itemViewCollection.Count - 1].gameObject.GetComponent<tk2dUILayout>();
				var firstItem = itemViewCollection[0].gameObject.GetComponent<tk2dUILayout>();

				parentView.ContentLength = 17.8f * itemViewCollection.Count + 1;
			}
		}

		/// <summary>
		/// Considers every room with ID up to totalRoomIDUnlocked + 1, meaning the unlocked rooms
		/// plus the next one. Rooms with ID 9 or below count when they have fewer than 3
		/// blueprints; higher rooms count when below their unlock BlueprintNumber. With
		/// totalRoomIDUnlocked 9, room 10 with 2 of 4 blueprints makes this return true.
		/// </summary>
		public bool IsAvaiableRoomwithMissingBluePrint()
		{

			var listRoomID = new List<int>();
			for (int i = 0; i < roomViewModel.Count; i++)
			{
				if (roomViewModel[i].model.Info.ID > playerData.Detail.totalRoomIDUnlocked + 1)
				{
					continue;
				}
				else
				{
					if (roomViewModel[i].model.Info.ID <= 9)
					{
						if (roomViewModel[i].model.BluePrint.TotalBluePrint < 3)
						{
							listRoomID.Add(roomViewModel[i].model.Info.ID);
						}
					}
					else
					{
						if (roomViewModel[i].model.BluePrint.TotalBluePrint < roomViewModel[i].model.UnlockCondition.BlueprintNumber)
						{
							listRoomID.Add(roomViewModel[i].model.Info.ID);
						}
					}

				}
			}
			if (listRoomID.Count == 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Listener for UpdateGas; applies the same any-room enable rule as OnEnable.
		/// </summary>
		void OnUpdateGas()
		{

			for (var i = 0; i < gasItemViewCollection.Count; i++)
			{
				if (playerData.Detail.gas >= gasItemViewCollection[i].itemData.BigPrice)
				{
					if (gasItemViewCollection[i].itemData.RoomID[0] == -1)
					{
						gasItemViewCollection[i].SetEnableState();
					}
					else
					{
						var isUnlocked = false;

						for (var j = 0; j < gasItemViewCollection[i].itemData.RoomID.Count; j++)
						{
							if (playerData.Detail.roomIDUlockedCollection.Contains(gasItemViewCollection[i].itemData.RoomID[j]))
							{
								isUnlocked = true;
								break;
							}
						}
						if (isUnlocked)
						{
							gasItemViewCollection[i].SetEnableState();
						}
						else
						{
							gasItemViewCollection[i].SetDisableState();
						}
					}


				}
				else
				{
					gasItemViewCollection[i].SetDisableState();
				}
			}
		}

		/// <summary>
		/// Diamond and chest entries compare Price rather than BigPrice. The special blueprint box
		/// also needs at least 9 rooms under ten unlocked and some room still missing blueprints.
		/// This requires GenerateChest to have run, since the chest view list is iterated here.
		/// </summary>
		void OnUpdateDiamond()
		{
			for (var i = 0; i < diamondItemViewCollection.Count; i++)
			{
				if (playerData.Detail.diamond >= diamondItemViewCollection[i].itemData.Price)
				{
					if (diamondItemViewCollection[i].itemData.ItemType == ItemType.SpecialBluePrintBox)
					{
						if (playerData.Detail.totalRoomUnderTenUnlocked >= 9 && IsAvaiableRoomwithMissingBluePrint())
						{
							diamondItemViewCollection[i].SetEnableState();
						}
						else
						{
							diamondItemViewCollection[i].SetDisableState();
						}
					}
					else
					{
						diamondItemViewCollection[i].SetEnableState();
					}
				}
				else
				{
					diamondItemViewCollection[i].SetDisableState();
				}
			}

			for (int i = 0; i < chestItemViewcollection.Count; i++)
			{
				if (playerData.Detail.diamond >= chestItemViewcollection[i].itemData.Price)
				{
					chestItemViewcollection[i].SetEnableState();
				}
				else
				{
					chestItemViewcollection[i].SetDisableState();
				}
			}
		}

		/// <summary>
		/// Listener for UpdateSurvivor; survivor counterpart of OnUpdateGas.
		/// </summary>
		void OnUpdateSurvivor()
		{
			for (var i = 0; i < survivorItemViewCollection.Count; i++)
			{
				if (playerData.Detail.survivor >= survivorItemViewCollection[i].itemData.BigPrice)
				{
					if (survivorItemViewCollection[i].itemData.RoomID[0] == -1)
					{
						survivorItemViewCollection[i].SetEnableState();
					}
					else
					{
						var isUnlocked = false;

						for (var j = 0; j < survivorItemViewCollection[i].itemData.RoomID.Count; j++)
						{
							if (playerData.Detail.roomIDUlockedCollection.Contains(survivorItemViewCollection[i].itemData.RoomID[j]))
							{
								isUnlocked = true;
								break;
							}
						}
						if (isUnlocked)
						{
							survivorItemViewCollection[i].SetEnableState();
						}
						else
						{
							survivorItemViewCollection[i].SetDisableState();
						}
					}
				}
				else
				{
					survivorItemViewCollection[i].SetDisableState();
				}
			}
		}

		/// <summary>
		/// After a single purchase, removes the bought data item and shifts each later view's data
		/// one slot left. The last view then takes the data item following lastItemID, or is hidden
		/// and removed when none follows. Example: views show IDs [4,7,9], lastItemID 9 and data
		/// [4,7,9,12]; buying 7 leaves data [4,9,12] and views [4,9,9], then 9 is found at index 1,
		/// so the last view takes 12.
		/// </summary>
		void ReArrangeItemWhenBuySuccess(ItemData itemData, BigDouble currentPrice, List<UIItemElementView> itemViewCollection, ListItemData itemDataCollection, ref int lastItemID)
		{
			if (InQuickBuy)
			{
				return;
			}
			var startIndex = itemViewCollection.FindIndex(e => e.itemData == itemData);
			itemDataCollection.Remove(itemData);
			for (var i = startIndex; i < itemViewCollection.Count - 1; i++)
			{
				itemViewCollection[i].itemData = itemViewCollection[i + 1].itemData;
				itemViewCollection[i].Init(itemViewCollection[i + 1].itemData);
				if (currentPrice >= itemViewCollection[i].itemData.BigPrice)
				{
					if (itemViewCollection[i].itemData.RoomID[0] == -1)
					{
						itemViewCollection[i].SetEnableState();
					}
					else
					{
						var isUnlocked = false;

						for (var j = 0; j < itemViewCollection[i].itemData.RoomID.Count; j++)
						{
							if (playerData.Detail.roomIDUlockedCollection.Contains(itemViewCollection[i].itemData.RoomID[j]))
							{
								isUnlocked = true;
								break;
							}
						}
						if (isUnlocked)
						{
							itemViewCollection[i].SetEnableState();
						}
						else
						{
							itemViewCollection[i].SetDisableState();
						}
					}
				}
				else
				{
					itemViewCollection[i].SetDisableState();
				}
			}
			// A local copy of the ref parameter is needed because a lambda cannot capture a ref
			// parameter.
			var lastID = lastItemID;
			var foundIndex = itemDataCollection.FindIndex(e => e.ID == lastID);
			// When lastItemID is not in the data list, the last view's index is used as its
			// position instead.
			if (foundIndex == -1)
			{
				foundIndex = itemViewCollection.Count - 1;
			}

			if (foundIndex + 1 < itemDataCollection.Count)
			{
				var foundItemViewData = itemDataCollection[foundIndex + 1];
				if (foundItemViewData != null)
				{
					itemViewCollection[itemViewCollection.Count - 1].itemData = foundItemViewData;
					itemViewCollection[itemViewCollection.Count - 1].Init(itemViewCollection[itemViewCollection.Count - 1].itemData);
					lastItemID = foundItemViewData.ID;
					if (currentPrice >= foundItemViewData.BigPrice)
					{
						if (itemViewCollection[itemViewCollection.Count - 1].itemData.RoomID[0] == -1)
						{
							itemViewCollection[itemViewCollection.Count - 1].SetEnableState();
						}
						else
						{
							var isUnlocked = false;

							for (var j = 0; j < itemViewCollection[itemViewCollection.Count - 1].itemData.RoomID.Count; j++)
							{
								if (playerData.Detail.roomIDUlockedCollection.Contains(itemViewCollection[itemViewCollection.Count - 1].itemData.RoomID[j]))
								{
									isUnlocked = true;
									break;
								}
							}
							if (isUnlocked)
							{
								itemViewCollection[itemViewCollection.Count - 1].SetEnableState();
							}
							else
							{
								itemViewCollection[itemViewCollection.Count - 1].SetDisableState();
							}
						}
					}
					else
					{
						itemViewCollection[itemViewCollection.Count - 1].SetDisableState();
					}
				}
				else
				{
					itemViewCollection[itemViewCollection.Count - 1].gameObject.SetActive(false);
					itemViewCollection.RemoveAt(itemViewCollection.Count - 1);
				}
			}
			else
			{
				itemViewCollection[itemViewCollection.Count - 1].gameObject.SetActive(false);
				itemViewCollection.RemoveAt(itemViewCollection.Count - 1);
			}

			if (itemViewCollection.Count == 0)
			{
				view.EnableBuyAllMess(view.toggleGroupButton.SelectedIndex);
			}
		}

		// Item buy success
		private void OnBuyAnItemSuccess(IEvent payLoad)
		{
			// The payload carries the purchased ItemData. Gas and survivor purchases end with
			// SetQuickBuy, because removing an item changes which leading run fits the budget.
			var itemData = (ItemData)payLoad.data;
			switch (itemData.paymentType)
			{
				case PaymentType.Gas:
					if (itemData.ItemType == ItemType.OneBox)
					{
						playerData.OtherInfo.NumberOfOneBoxGas++;
						// The one-box stays listed and only its price steps up. The view showing
						// it is refreshed wherever it sits in the gas list.
						itemData.BigPrice = ZombieMath.NextOneBoxGasPrice(itemData.BigPrice);
						var oneBoxView = gasItemViewCollection.Find(e => e.itemData == itemData);
						if (oneBoxView != null)
						{
							oneBoxView.Init(itemData);
						}
						ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.BuyOneToolBoxByGas);
						OnUpdateGas();
					}
					else
					{
						ReArrangeItemWhenBuySuccess(itemData, playerData.Detail.gas, gasItemViewCollection,
							gasItemDataCollection, ref lastGasItemID);

						ReCalculateContentLengthForScrollView(gasItemViewCollection, view.gasCollection);
					}

					SetQuickBuy();
					break;

				case PaymentType.Survivor:
					ReArrangeItemWhenBuySuccess(itemData, playerData.Detail.survivor, survivorItemViewCollection, survivorItemDataCollection, ref lastSurvivorItemID);
					ReCalculateContentLengthForScrollView(survivorItemViewCollection, view.survivorCollection);
					SetQuickBuy();
					break;

				case PaymentType.Diamond:
					if (itemData.ItemType == ItemType.TapUpgrade)
					{
						// A tap upgrade is replaced in the same list slot by the first tier in the
						// ascending tier list with a higher value. Only when no higher tier exists
						// is it removed like an ordinary item, with the profit bonus event
						// dispatched.
						var itemVie = diamondItemViewCollection.Find(e => e.itemData == itemData);
						var itemDataTemp = tapItemDataCollection.Find(e => e.ItemValue > itemData.ItemValue);

						if (itemDataTemp == null)
						{
							ReArrangeItemWhenBuySuccess(itemData, playerData.Detail.diamond, diamondItemViewCollection, diamondItemDataCollection, ref lastDiamondItemID);
							ReCalculateContentLengthForScrollView(diamondItemViewCollection, view.diamondCollection);
							dispatcher.Dispatch(GameEvent.PermamentProfitBonus);
						}
						else
						{
							diamondItemDataCollection[diamondItemDataCollection.FindIndex(e => e == itemData)] = itemDataTemp;
							GenerateItemBaseOnOriginal(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);
							OnUpdateDiamond();
						}
					}
					if (itemData.ItemType == ItemType.CarUpgrade)
					{
						// Car upgrades follow the same rule, searching carItemUpdateCollection in
						// its stored order.
						var itemVie = diamondItemViewCollection.Find(e => e.itemData == itemData);
						var itemDataTemp = carItemUpdateCollection.Find(e => e.ItemValue > itemData.ItemValue);

						if (itemDataTemp == null)
						{
							ReArrangeItemWhenBuySuccess(itemData, playerData.Detail.diamond, diamondItemViewCollection, diamondItemDataCollection, ref lastDiamondItemID);
							ReCalculateContentLengthForScrollView(diamondItemViewCollection, view.diamondCollection);
							dispatcher.Dispatch(GameEvent.PermamentProfitBonus);
						}
						else
						{
							diamondItemDataCollection[diamondItemDataCollection.FindIndex(e => e == itemData)] = itemDataTemp;
							GenerateItemBaseOnOriginal(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);
							OnUpdateDiamond();
						}
					}
					if (itemData.ItemType == ItemType.SpecialBluePrintBox)
					{
						// The special box stays listed at a stepped-up price; BigPrice is rebuilt
						// from Price so both price fields agree before the list is rebound.
						itemData.Price = ZombieMath.NextSpecialBoxPrice(itemData.Price);
						itemData.BigPrice = new BigDouble(itemData.Price);
						GenerateItemBaseOnOriginal(diamondObjectOrginalCollection, diamondItemViewCollection, diamondItemDataCollection, playerData.Detail.diamond, view.diamondCollection, ref lastDiamondItemID);
					}
					break;
			}
		}

		/// <summary>
		/// Swaps the shown data of a view and the one after it when the item costs more than its
		/// neighbour. This requires the item to be shown in some view other than the last.
		/// </summary>
		public void SwapShopElement(List<UIItemElementView> itemViewCollection, ItemData itemData)
		{
			var itemViewIndex = itemViewCollection.FindIndex(e => e.itemData == itemData);
			if (itemData.BigPrice > itemViewCollection[itemViewIndex + 1].itemData.BigPrice)
			{
				var tempItemData = itemViewCollection[itemViewIndex].itemData;
				itemViewCollection[itemViewIndex].Init(itemViewCollection[itemViewIndex + 1].itemData);
				itemViewCollection[itemViewIndex + 1].Init(tempItemData);
			}
		}

		public void ReCalculateContentLengthForScrollView(List<UIItemElementView> itemCollection, tk2dUIScrollableArea scrollView)
		{
			// Skipped at exactly ten views, the most a list shows, so the length set at generation
			// stays; 4 views give 17.8 * 4 + 1 = 72.2.
			if (itemCollection.Count > 0 && itemCollection.Count != 10)
			{
				var lastItem = itemCollection[itemCollection.Count - 1].gameObject.GetComponent<tk2dUILayout>();
				var firstItem = itemCollection[0].gameObject.GetComponent<tk2dUILayout>();
				scrollView.ContentLength = 17.8f * itemCollection.Count + 1;
			}

		}


		public void Open()
		{
			PopupController.OpenWithAnimate(transform);
		}

		public void Close()
		{
			// The view component is disabled before the closing animation starts.
			view.enabled = false;
			PopupController.CloseWithAnimate(transform);
		}

		public GamePopup Name
		{
			get { return GamePopup.Shop; }
		}


		/// <summary>
		/// Returns true when any RoomID is -1; otherwise every listed room must be unlocked. RoomID
		/// {3,5} with only room 3 unlocked returns false, and an empty RoomID list returns true
		/// because the loop never runs.
		/// </summary>
		public bool CheckRoomContains(ItemData itemdata)
		{
			if (itemdata.RoomID.Contains(-1))
			{
				return true;
			}
			for (int i = 0; i < itemdata.RoomID.Count; i++)
			{
				if (!playerData.Detail.roomIDUlockedCollection.Contains(itemdata.RoomID[i]))
				{
					return false;
				}
			}

			return true;
		}

		// Quick Sort List value small to large
		private void SortItemList(ListItemData listItemData, BigDouble maxPrice)
		{

			// Partitions the list so buyable items (rooms available and price strictly below
			// maxPrice) come first, then price-sorts each part. Example: maxPrice 50 and prices
			// [80,10,60,20] swap 80 with 20 to give [20,10,60,80]; the scans stop with end at 1,
			// then [0,1] becomes [10,20] and [2,3] stays [60,80]. Past nine unlocked rooms the
			// back part is first split by room availability instead.
			var start = 0;
			var end = listItemData.Count - 1;
			while (start < end)
			{

				while ((listItemData[start].RoomID[0] == -1 || CheckRoomContains(listItemData[start])) && maxPrice > listItemData[start].BigPrice)
				{
					start++; 
					if (start == listItemData.Count)
					{
						break;
					}
				}
				while ((listItemData[end].RoomID[0] != -1 && !CheckRoomContains(listItemData[end])) || maxPrice < listItemData[end].BigPrice)
				{
					end--;
					if (end == -1)
					{
						break;
					}
				}
				if (start < end)
				{
					Swap(start, end, listItemData);
					start++;
					end--;
				}
			}
			if (0 < end)
			{
				ListItemSort(0, end, listItemData);
			}
			if (end + 1 < listItemData.Count - 1)
			{
				if (playerData.Detail.totalRoomIDUnlocked <= 9)
				{
					ListItemSort(end + 1, listItemData.Count - 1, listItemData);
				}
				else
				{
					SortUnableBuyItem(end + 1, listItemData, maxPrice);
				}
			}
		}

		/// <summary>
		/// Within the range from first to the end of the list, moves items whose rooms are
		/// available, regardless of price, ahead of room-locked ones, then price-sorts each part.
		/// </summary>
		private void SortUnableBuyItem(int first, ListItemData listItemData, BigDouble maxPrice)
		{
			var start = first;
			var end = listItemData.Count - 1;

			while (start < end)
			{

				while (listItemData[start].RoomID[0] == -1 || CheckRoomContains(listItemData[start]))
				{
					start++; // go to next item
					if (start == listItemData.Count)
					{
						break;
					}
				}
				while (listItemData[end].RoomID[0] != -1 && !CheckRoomContains(listItemData[end]))
				{
					end--;
					if (end == -1)
					{
						break;
					}
				}
				if (start < end)
				{
					Swap(start, end, listItemData);
					start++;
					end--;
				}
			}
			if (first < end)
			{
				ListItemSort(first, end, listItemData);
			}
			if (end + 1 < listItemData.Count - 1)
			{
				ListItemSort(end + 1, listItemData.Count - 1, listItemData);
			}
		}

		/// <summary>
		/// Recursive sort over the inclusive range [f, l] using the first element's BigPrice as
		/// pivot. Cheaper items from the right are swapped with dearer ones from the left, the
		/// pivot slot is swapped to the meeting point, and both sides are sorted again.
		/// </summary>
		private void ListItemSort(int f, int l, ListItemData listItemData)
		{
			var start = f;
			var end = l;
			var pivot = listItemData[start].BigPrice; // big double item

			while (start < end)
			{
				while (start <= l && listItemData[start].BigPrice < pivot)
				{
					start = start + 1;
				}
				while (end >= f && listItemData[end].BigPrice > pivot)
				{
					end = end - 1;
				}
				if (start < end)
				{
					Swap(start, end, listItemData);
					start++;
					end--;
				}
			}
			if (start == end && listItemData[end].BigPrice > pivot)
			{
				end--;
			}
			if (end > f)
			{
				Swap(f, end, listItemData);
			}
			if (end + 1 < l)
			{
				ListItemSort(end + 1, l, listItemData);
			}
			if (end > f)
			{
				ListItemSort(f, end, listItemData);
			}

		}

		public void Swap(int x, int y, ListItemData listItemData)
		{
			var temp = listItemData[x];
			listItemData[x] = listItemData[y];
			listItemData[y] = temp;
		}

		/// <summary>
		/// When FirstTimeUnlocked9thRoom is set, the special box is moved to the last slot and only
		/// the items before it are sorted. That branch requires a special box in the list, since a
		/// -1 index would fail in Swap.
		/// </summary>
		public void SortDiamondItemList(ListItemData listItemData)
		{
			var indexSpecialBoxObject = listItemData.FindIndex(e => e.ItemType == ItemType.SpecialBluePrintBox);
			if (playerData.OtherInfo.FirstTimeUnlocked9thRoom)
			{
				Swap(indexSpecialBoxObject, listItemData.Count - 1, listItemData);
				ListItemSort(0, listItemData.Count - 2, listItemData);
			}
			else
			{
				ListItemSort(0, listItemData.Count - 1, listItemData);
			}
		}

		/// <summary>
		/// Swaps the first item with this icon into the order slot; order advances only when a
		/// match is found.
		/// </summary>
		void FindAndSwapInList(string icon, ref int order, ListItemData listItemData)
		{
			var index = listItemData.FindIndex(e => e.Icon == icon);
			if (index != -1)
			{
				Swap(order, index, listItemData);
				order++;
			}
		}

		/// <summary>
		/// Applies a bought item's effect by its type; any other type is only logged.
		/// </summary>
		public void CalculateBonus(ItemData data)
		{
			switch (data.ItemType)
			{
				case ItemType.AutoCollectProduction:
					ApplyForAutoCollectProduction(data);
					break;
				case ItemType.ProfitBonus:
					ApplyForProfitBonus(data);
					break;
				case ItemType.LoadingTimeBonus:
					ApplyForLoadingTimeBonus(data);
					break;
				case ItemType.SurvivorProductiveBonus:
					ApplySurvivorProductiveBonus(data);
					break;
				case ItemType.RateDisplay:
					ApplyRateDisplay(data);
					break;
				default:
					Debug.Log("+_+_+__+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+_+");
					break;
			}
		}

		/// <summary>
		/// Only the room named by the first RoomID is affected. The model flag is set even when the
		/// room has no view yet; the character, animation and signal need the view.
		/// </summary>
		private void ApplyForAutoCollectProduction(ItemData data)
		{
			var roomViewModel = roomViewModelCollection.Find(e => e.model.Info.ID == data.RoomID[0]);
			roomViewModel.model.AutoCollectProduction = true;
			if (roomViewModel.view != null)
			{
				roomViewModel.view.ShowCharacter(true);
				roomViewModel.view.FirstEnableSurvivorAnimation();

				roomViewModel.view.autoCollectProductionSignal.Dispatch();
			}
		}

		/// <summary>
		/// A -1 room multiplies the player's global profit bonus and every room's revenue;
		/// otherwise each listed room's bonus and revenue are multiplied. An ItemValue of 3 turns a
		/// revenue of 100 into 300.
		/// </summary>
		private void ApplyForProfitBonus(ItemData data)
		{

			if (data.RoomID[0] == -1)
			{
				playerData.Bonus.ProfitBonus *= data.ItemValue;
				for (int i = 0; i < roomViewModelCollection.Count; i++)
				{
					var room = roomViewModelCollection[i];
					room.model.RoomRevenue *= (double)data.ItemValue;
				}
			}
			else
			{
				for (int i = 0; i < data.RoomID.Count; i++)
				{
					var room = roomViewModelCollection.Find(e => e.model.Info.ID == data.RoomID[i]);
					room.model.ProfitBonus *= (double)data.ItemValue;
					room.model.RoomRevenue *= (double)data.ItemValue;
				}
			}

		}

		/// <summary>
		/// The global case multiplies the player's loading bonus, while the per-room case divides
		/// the room's bonus: a value of 2 halves it. Either way the total loading time is
		/// recomputed from the model.
		/// </summary>
		private void ApplyForLoadingTimeBonus(ItemData data)
		{

			if (data.RoomID[0] == -1)
			{
				playerData.Bonus.LoadingTimeBonus *= data.ItemValue;
				for (int i = 0; i < roomViewModelCollection.Count; i++)
				{
					var room = roomViewModelCollection[i];
					room.model.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(room.model, playerData);
				}
			}
			else
			{
				for (int i = 0; i < data.RoomID.Count; i++)
				{
					var room = roomViewModelCollection.Find(e => e.model.Info.ID == data.RoomID[i]);
					room.model.LoadingTimeBonus /= data.ItemValue;
					room.model.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(room.model, playerData);
				}
			}
		}

		/// <summary>
		/// Unlike the other bonuses this one is additive; the total survivor bonus and then all
		/// room revenues are recomputed from it.
		/// </summary>
		private void ApplySurvivorProductiveBonus(ItemData data)
		{

			playerData.Bonus.SurvivorProfitBonus += data.ItemValue;
			playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus(playerData);

			ZombieMath.ReCalculatedAllRoomRevenue(roomViewModelCollection, playerData);


		}

		/// <summary>
		/// Multiplies each listed room's profit bonus, then recomputes its revenue from the model
		/// rather than scaling the old value, and announces the item so the rate is shown.
		/// </summary>
		private void ApplyRateDisplay(ItemData data)
		{

			for (int i = 0; i < data.RoomID.Count; i++)
			{
				var room = roomViewModelCollection.Find(e => e.model.Info.ID == data.RoomID[i]);
				room.model.ProfitBonus *= (double)data.ItemValue;
				room.model.RoomRevenue = ZombieMath.RoomRevenue(room.model, playerData);
			}

			dispatcher.Dispatch(GameEvent.ShowRevenueRate, data);
		}
	}
}
