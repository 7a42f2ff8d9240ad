/*
 * Runs one shop item's buttons. A buy click goes to the survivor confirm popup, to a
 * spend-survivor confirmation, or straight to the buy signal; an info click opens the chest info
 * panel for the matching chest. For the Common chest it also manages the free-chest offer: a
 * stored timestamp decides between a free price and a 50-diamond price with a per-second countdown
 * coroutine. The permanent-profit item's multiplier label is refreshed whenever the bonus event
 * fires.
 */
using UnityEngine;
using Zenject;
using strange.extensions.mediation.impl;
using VellaDor.Big;
using VellaDor.Service;
using VellaDor.Utils;
using LitJson;
using DG.Tweening;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Upgrade.Command;
using System;
using System.Collections;
using VellaDor.ResourceManagement;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.UI
{
	public class UIItemElementMediator : EventMediator
	{
		/// <summary>
		/// Diamond price of the Common chest while its free cooldown is still running.
		/// </summary>
		const int COMMON_CHEST_PRICE = 50;
        const int COMMON_CHEST_FREE_PRICE = 0;
        [Inject] public UIItemElementView view { get; set; }
		[Inject] public BuyItemSignal buyItemSignal { get; set; }
		[Inject] public IPlayerData playerModel { get; set; }
		[Inject] public IPopupController popupController { get; set; }
		[Inject] public IGlobalGameState gameState { get; set; }
        [Inject] public IRoutineRunner routineRunner { get; set; }

        public override void OnRegister()
		{
			base.OnRegister();
			view.btnBuyItem.OnClick += OnClick;
            view.btnInfo.OnClick += OnBtnInfoClick;
            CurrentMultiplier();
			ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.PermamentProfitBonus, CurrentMultiplier);
            // The view's Init also calls InitFreeChest directly, so the free-chest state is
            // rebuilt both at setup and when this event fires.
            dispatcher.AddListener(GameEvent.OnGetFreeChest, InitFreeChest);
		}

		public void InitFreeChest()
		{
            // Only the item whose description is exactly "Common chest" has a free offer; every
            // other item leaves here.
            if (view.itemData.Description != "Common chest")
				return;
            // Free Chest
			long nowTicks = AlleyDateTime.NowTicks() - playerModel.Detail.lastTimeGetFreeChest;
			TimeSpan nowTime = TimeSpan.FromTicks(nowTicks);

			// Free once the elapsed seconds reach ZombieGameConstant.FreeNormalChest; the price
			// label then shows the localized free text because the price string is "0".
			if (nowTime.TotalSeconds >= ZombieGameConstant.FreeNormalChest)
			{
				view.itemData.BigPrice = new BigDouble(COMMON_CHEST_FREE_PRICE);
				view.itemData.Price = COMMON_CHEST_FREE_PRICE;
                view.SetPrice(COMMON_CHEST_FREE_PRICE.ToString("D"), PaymentType.Diamond);
				view.lbFreeChestCoolDown.transform.parent.gameObject.SetActive(false);
                ServiceLocator.Get<UIShopMediator>().view.OnFreeChest(true);
			}
			else
			{
                view.lbFreeChestCoolDown.transform.parent.gameObject.SetActive(true);
                ServiceLocator.Get<UIShopMediator>().view.OnFreeChest(false);
                view.itemData.BigPrice = new BigDouble(COMMON_CHEST_PRICE);
				view.itemData.Price = COMMON_CHEST_PRICE;
                view.SetPrice(COMMON_CHEST_PRICE.ToString("D"), PaymentType.Diamond);
                // When the player cannot afford the 50-diamond price, the item is shown as
                // disabled, which for diamond items turns the price red.
                if (playerModel.Detail.diamond < new BigDouble(COMMON_CHEST_PRICE))
                    view.SetDisableState();
                // Remaining time is the cooldown length minus the elapsed time. Example: if
                // FreeNormalChest were 3600 and 1000 s had passed, the countdown would start at
                // 2600 s, shown as 00:43:20.
                _countDownTime = TimeSpan.FromSeconds(ZombieGameConstant.FreeNormalChest - TimeSpan.FromTicks(nowTicks).TotalSeconds);
                routineRunner.StartCoroutine(FreeChestCoolDown());
			}
		}
        /// <summary>
        /// Recomputes the shared remaining time from the stored timestamp, so a running countdown
        /// resyncs with the real clock when the app pauses or resumes.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
		{
            long nowTicks = AlleyDateTime.NowTicks() - playerModel.Detail.lastTimeGetFreeChest;
            _countDownTime = TimeSpan.FromSeconds(ZombieGameConstant.FreeNormalChest - TimeSpan.FromTicks(nowTicks).TotalSeconds);
        }
		TimeSpan _countDownTime;
        /// <summary>
        /// Counts _countDownTime down one second at a time and shows it as HH:MM:SS; the Hours
        /// field does not include whole days. When it drops below one second, the item switches to
        /// the free price and the shop is told a free chest is available.
        /// </summary>
        IEnumerator FreeChestCoolDown()
        {
            view.lbFreeChestCoolDown.text = string.Format("{0}:{1}:{2}", _countDownTime.Hours.ToString("D2"), _countDownTime.Minutes.ToString("D2"), _countDownTime.Seconds.ToString("D2"));
            while (_countDownTime.TotalSeconds >= 1)
            {
                yield return new WaitForSeconds(1f);
                _countDownTime = TimeSpan.FromSeconds(_countDownTime.TotalSeconds - 1);
                view.lbFreeChestCoolDown.text = string.Format("{0}:{1}:{2}", _countDownTime.Hours.ToString("D2"), _countDownTime.Minutes.ToString("D2"), _countDownTime.Seconds.ToString("D2"));
            }
            view.itemData.BigPrice = new BigDouble(COMMON_CHEST_FREE_PRICE);
            view.itemData.Price = COMMON_CHEST_FREE_PRICE;
            view.SetPrice(COMMON_CHEST_FREE_PRICE.ToString(), PaymentType.Diamond);
            view.lbFreeChestCoolDown.transform.parent.gameObject.SetActive(false);
            ServiceLocator.Get<UIShopMediator>().view.OnFreeChest(true);
        }


        private void OnBtnInfoClick()
		{

            var chestView = ServiceLocator.Get<ChestInfoView>();

            // The chest type comes from the item description: "Common", then "Rare", and anything
            // else counts as Legendary.
            ChestType type;
            if (view.itemData.Description.Contains("Common"))
                type = ChestType.Common;
            else if (view.itemData.Description.Contains("Rare"))
                type = ChestType.Rare;
            else
                type = ChestType.Legendary;
            
            // If a panel is already open, openOther makes its close animation reopen it for this
            // chest type.
            if (chestView.apear)
            {
                chestView.openOther = true;
            }
            else
            {
                chestView.openOther = false;
            }
            // The collider is only disabled when no animation is running, because otherwise Apear
            // returns without opening anything.
            if (!chestView.running)
            view.btnInfo.GetComponent<BoxCollider>().enabled = false;
            chestView.Apear(true, type);
		}

		void OnClick()
		{
			if (view.itemData.ItemType == ItemType.CollectSurvivorWithoutRestart)
				ServiceLocator.Get<UIShopMediator>().view.survivorConfirm.Open(view.itemData);
			else if (view.itemData.paymentType == PaymentType.Survivor
			         && (view.itemData.BigPrice >= playerModel.Detail.survivor * 0.3f))
			{
				ServiceLocator.Get<SpendSurvivorConfirmMediator>().itemdata = view.itemData;
				popupController.Open(GamePopup.SpendSurvivorConfirm);
			}
			else
			{
					Debug.Log("On Click Buy");
				buyItemSignal.Dispatch(view.itemData);
			}
				

			
		}
		/// <summary>
		/// Shows the localized multiplier only on the item described exactly as "Permanent profit
		/// x3"; it hides the label on other items and does nothing when the item has no such label.
		/// </summary>
		public void CurrentMultiplier()
		{
			if (view.lbCurrentMultiplier == null)
				return;
			if (view.itemData.Description == "Permanent profit x3")
			{
				view.lbCurrentMultiplier.gameObject.SetActive(true);
				view.lbCurrentMultiplier.text = string.Format(I2.Loc.ScriptLocalization.Get("TID_UPGRADEITEM_MULTIPLIE"), ServiceLocator.Get<SignalManager>().playerData.Bonus.PermamentProfitBonus);
				return;
			}
			else
				view.lbCurrentMultiplier.gameObject.SetActive(false);
		}
	}



}
