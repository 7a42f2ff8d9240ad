/*
 * Drives the lucky-wheel overview popup. It offers a use-spin button when spins remain and a
 * buy-with-diamonds button when none do. Open sets the buttons, labels and fades from player data
 * each time the popup appears. Start subscribes to the sale-man offer and lucky-time countdown
 * events of UIButtonLuckyWheelMediator, whose started, per-second and finished callbacks keep the
 * countdown labels and the watch-ad button in step. The clickShowVideoAds flag blocks repeat ad
 * requests until an ad is skipped or an offer ends. GetLuckySpinFinished switches the popup to its
 * use-spin state, and Close removes the OnFetchedAd listener that Open adds.
 */
using strange.extensions.mediation.impl;

using UnityEngine;
using DG.Tweening;

using VellaDor.Zombie.UI;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.FF;
using VellaDor.Zombie;
using VellaDor.Zombie.Model;

using I2.Loc;
using VellaDor.Utils;
using VellaDor.Big;

using System.Collections;

using VellaDor.Zombie.Analytic;
using VellaDor.Zombie.Service;

using System;

namespace VellaDor.Zombie.UI
{
    public class LuckyWheelOverviewMediator : EventMediator, IPopupView
    {
        [Inject]
        public IPlayerData playerData{ get; set; }

        [Inject]
        public LuckyWheelOverviewView view{ get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public CheckAdsSignal checkAdSignal { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject]
        public IAdMediation adMediation { get; set; }

        /// <summary>
        /// Rebuilt from luckySpinOfferTimeRemain, read as seconds, on each countdown start and
        /// tick, then formatted into the not-ready label.
        /// </summary>
        public TimeSpan _countDownTime;

        /// <summary>
        /// Kept so the dot animation on lbWatchAd can be stopped by OnFetchedAd or Close.
        /// </summary>
        private IEnumerator buttonTextIE;
        /// <summary>
        /// Kept so the dot animation on lbOfferReadyCountDown can be stopped once a LuckySpin ad
        /// becomes available.
        /// </summary>
        private IEnumerator popupLbCountdownTextIE;

        /// <summary>
        /// Set when a free-spin video ad is requested, so further clicks and the OnFetchedAd
        /// brighten are ignored. VideoAdsSkipped, OnSaleManFinished and
        /// OnLuckyTimeCountDownFinished clear it.
        /// </summary>
        private bool clickShowVideoAds = false;

        /// <summary>
        /// Set by both paths into the spin-start popup; Close reads it to choose a slide-left close
        /// animation over the default one.
        /// </summary>
        public bool clickedOnUseSpin { get; set; }

        /// <summary>
        /// Registers this mediator under GamePopup.LuckSpinOverview and wires its fixed listeners.
        /// The IconMove sprite starts at 0.2 alpha; LuckyWheelOverviewView.Init raises it to full
        /// alpha when no spins remain.
        /// </summary>
        public override void OnRegister()
        {
            ServiceLocator.Set<LuckyWheelOverviewMediator>(this);

            popupController.PopupDict.Add(GamePopup.LuckSpinOverview, this);

            view.btnBuyWithDiamonds.OnClick += View_btnBuyWithDiamonds_OnClick;
            var iconMoveSprite = view.btnGetOneLucky.transform.FindChild("IconMove").GetComponent<tk2dSprite>();
            iconMoveSprite.color = new Color(1f, 1f, 1f, 0.2f);

            dispatcher.AddListener(GameEvent.GetLuckySpinFinished, OnGetLuckySpineFinished);
            dispatcher.AddListener(GameEvent.VideoAdsSkipped, ()=> { clickShowVideoAds = false; });
        }

        /// <summary>
        /// Buying needs diamond &gt;= LuckyWheelDiamond. With a price of 50 and 50 diamonds the buy
        /// goes through: the spin count rises by one, and a change of -50 is dispatched. Otherwise,
        /// buttons are locked and the diamond tab of the shop opens.
        /// </summary>
        void View_btnBuyWithDiamonds_OnClick()
        {
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.Button_Click, false, 1);

            if (playerData.Detail.diamond >= ServiceLocator.Get<FFDiamondConfig>().LuckyWheelDiamond)
            {
                ++playerData.ExtraInfoForAnalytic.LuckyWheelBought;

                ++playerData.Detail.luckySpinRemain;
                ServiceLocator.Get<SignalManager>().changeDiamondSignal.Dispatch(-ServiceLocator.Get<FFDiamondConfig>().LuckyWheelDiamond);

                clickedOnUseSpin = true;
                popupController.CloseCurrentPopup();
                popupController.Open(GamePopup.LuckySpinStart);

                dispatcher.Dispatch(GameEvent.LuckyWheelDiamond, ServiceLocator.Get<FFDiamondConfig>().LuckyWheelDiamond);
            }
            else
            {
                ServiceLocator.Get<ButtonController>().OpenAllButton(false);
                ServiceLocator.Get<ShopViewToggleGroup>().ActiveDiamondShopView();
                popupController.Open(GamePopup.Shop);
            }
        }

        /// <summary>
        /// Subscribes in Start rather than OnRegister. It relies on UIButtonLuckyWheelMediator
        /// already being in the service locator when Start runs.
        /// </summary>
        void Start()
        {
            ServiceLocator.Get<UIButtonLuckyWheelMediator>().SaleManOfferStarted += OnSaleManStarted;
            ServiceLocator.Get<UIButtonLuckyWheelMediator>().SaleManUpdatePerSecond += OnSaleManUpdatePerSecond;
            ServiceLocator.Get<UIButtonLuckyWheelMediator>().SaleManOfferFinished += OnSaleManFinished;

            ServiceLocator.Get<UIButtonLuckyWheelMediator>().LuckyTimeCountDownStarted += OnLuckyTimeCountDownStarted;
            ServiceLocator.Get<UIButtonLuckyWheelMediator>().LuckyTimeCountDownUpdatePerSecond += OnLuckyTimeCountDownUpdatePerSecond;
            ServiceLocator.Get<UIButtonLuckyWheelMediator>().LuckyTimeCountDownFinished += OnLuckyTimeCountDownFinished;
        }

        /// <summary>
        /// Runs after a spin is earned. It unhooks the free-spin button, shows the new count and
        /// swaps to the use-spin button. The handler is removed before it is added so it stays
        /// subscribed only once.
        /// </summary>
        void OnGetLuckySpineFinished()
        {
            view.btnGetOneLucky.OnClick -= View_btnGetOneLucky_OnClick;

            view.lbSpineRemain.text = "X" + playerData.Detail.luckySpinRemain.ToString();
            view.btnUseSpin.OnClick -= View_btnUseSpin_OnClick;
            view.btnUseSpin.OnClick += View_btnUseSpin_OnClick;

            view.btnUseSpin.gameObject.SetActive(true);
            view.btnBuyWithDiamonds.gameObject.SetActive(false);

            view.btnUseSpin.transform.DoFadeIncludeChildren(1f,0.2f,0f);
        }

        void View_btnUseSpin_OnClick()
        {
            clickedOnUseSpin = true;
            popupController.CloseCurrentPopup();
            popupController.Open(GamePopup.LuckySpinStart);
        }

        /// <summary>
        /// Ignores the click when no sale-man offer time is left (&lt; 1), when the lucky-time
        /// countdown is still above one second, or when an ad was already requested.
        /// </summary>
        void View_btnGetOneLucky_OnClick()
        {
            if(playerData.Detail.saleManOfferTime < 1 || playerData.Detail.luckySpinOfferTimeRemain > 1 || clickShowVideoAds)
                return;

            if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.LuckySpin))
            {
                clickShowVideoAds = true;
                ServiceLocator.Get<AdMediation>().ShowVideoAds(Zone.LuckySpin);
            }
        }

        /// <summary>
        /// Spin state decides which button shows. When spins run out, the price turns red if
        /// diamonds fall short.
        /// </summary>
        public void Open()
        {
            if(playerData.Detail.luckySpinRemain > 0)
            {
                view.btnUseSpin.OnClick -= View_btnUseSpin_OnClick;
                view.btnUseSpin.OnClick += View_btnUseSpin_OnClick;

                view.btnUseSpin.gameObject.SetActive(true);
                view.btnBuyWithDiamonds.gameObject.SetActive(false);
            }
            else
            {
                view.btnUseSpin.gameObject.SetActive(false);
                view.btnBuyWithDiamonds.gameObject.SetActive(true);

                if (playerData.Detail.diamond < ServiceLocator.Get<FFDiamondConfig>().LuckyWheelDiamond)
                {
                    view.priceText.color = Color.red;
                }
                else
                {
                    view.priceText.color = Color.white;
                }
            }

            gameObject.transform.localPosition = Vector3.zero;
            gameObject.SetActive(true);

            // Replays the started handlers so timers that began while the popup was hidden show
            // their current state.
            if(playerData.Detail.saleManOfferTime > 0)
            {
                OnSaleManStarted();
            }

            if(playerData.Detail.luckySpinOfferTimeRemain > 0)
            {
                OnLuckyTimeCountDownStarted();
            }

            view.Init(playerData);

            // Full alpha marks the use-spin button as usable; 0.5 alpha shows it dimmed.
            if(playerData.Detail.luckySpinRemain > 0)
                view.btnUseSpin.transform.DoFadeIncludeChildren(1f,0.2f,0f);
            else
                view.btnUseSpin.transform.DoFadeIncludeChildren(0.5f,0.2f,0f);

            PopupController.OpenWithAnimate(this.transform);

            // Checks the CoffeeTime zone here, while the click path and the sale-man handlers
            // check the LuckySpin zone. With no ad available, fetching dots animate, the button
            // dims and an ad check is requested.
            if(adMediation.IsVideoAdsAvaliable(Zone.CoffeeTime))
            {
                view.lbWatchAd.text = ScriptLocalization.Get("TID_BT_LUCKYWHEEL_1");
            }
            else
            {
                view.lbWatchAd.text = ScriptLocalization.Get("TID_BUTTON_FETCHING_AD");

                buttonTextIE = AnimateFetchingTextRoutine(view.lbWatchAd);
                StartCoroutine(buttonTextIE);
                view.btnGetOneLucky.transform.DoFadeIncludeChildren(0.5f, 0.2f, 0);
                checkAdSignal.Dispatch();
            }
            // Added on every Open; Close removes it.
            dispatcher.AddListener(GameEvent.OnFetchedAd, OnFetchedAd);
        }

        /// <summary>
        /// Loops until stopped, updating the label once a second. With count 0, 1 and 2 it appends
        /// a dot. At count 3 it restores the base text and sets count to -1, which becomes 0. The
        /// label therefore cycles through the base text, then one, two and three dots, and back.
        /// </summary>
        IEnumerator AnimateFetchingTextRoutine(tk2dTextMesh lbText)
        {
            int count = 0;

            lbText.text = ScriptLocalization.Get("TID_BUTTON_FETCHING_AD");

            while(true)
            {
                yield return new WaitForSeconds(1);

                if (count == 3)
                {
                    lbText.text = ScriptLocalization.Get("TID_BUTTON_FETCHING_AD");
                    count = -1;
                }
                else
                {
                    lbText.text += ".";
                }
                count++;
            }
        }
        /// <summary>
        /// Hooks the free-spin click and shows the offer-ready panel. It brightens the button only
        /// if a LuckySpin ad is ready.
        /// </summary>
        void OnSaleManStarted()
        {
            view.btnGetOneLucky.OnClick += View_btnGetOneLucky_OnClick;
            if(adMediation.IsVideoAdsAvaliable(Zone.LuckySpin))
            {
                view.btnGetOneLucky.transform.DoFadeIncludeChildren(1f, 0.2f, 0f);
            }

            view.offerReadyObj.SetActive(true);
            view.offerNotReadyObj.SetActive(false);

            // Stops any earlier dot animation before writing or restarting the label.
            if (popupLbCountdownTextIE != null)
                StopCoroutine(popupLbCountdownTextIE);
            if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.LuckySpin))
            {
                // A saleManOfferTime of one or less takes the TID_LUCKYWHEEL_19 suffix; larger
                // values take TID_LUCKYWHEEL_18.
                view.lbOfferReadyCountDown.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_6"), playerData.Detail.saleManOfferTime) +
                                                  (playerData.Detail.saleManOfferTime <= 1 ? ScriptLocalization.Get("TID_LUCKYWHEEL_19") : ScriptLocalization.Get("TID_LUCKYWHEEL_18"));
            }
            else
            {
                popupLbCountdownTextIE = AnimateFetchingTextRoutine(view.lbOfferReadyCountDown);
                StartCoroutine(popupLbCountdownTextIE);
            }
        }

        /// <summary>
        /// Rewrites the label only once an ad is available, so the fetching dots keep running until
        /// then.
        /// </summary>
        void OnSaleManUpdatePerSecond()
        {
            if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.LuckySpin))
            {
                if (popupLbCountdownTextIE != null)
                    StopCoroutine(popupLbCountdownTextIE);
                view.lbOfferReadyCountDown.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_6"), playerData.Detail.saleManOfferTime) +
                                                  (playerData.Detail.saleManOfferTime <= 1 ? ScriptLocalization.Get("TID_LUCKYWHEEL_19") : ScriptLocalization.Get("TID_LUCKYWHEEL_18"));
            }
        }

        /// <summary>
        /// Clears the ad guard, dims the button and unhooks its click.
        /// </summary>
        void OnSaleManFinished()
        {
            clickShowVideoAds = false;
            view.btnGetOneLucky.transform.DoFadeIncludeChildren(0.5f, 0.2f, 0f);

            view.btnGetOneLucky.OnClick -= View_btnGetOneLucky_OnClick;
        }

        /// <summary>
        /// Shows the not-ready panel and dims the free-spin button. For example, 90 remaining
        /// seconds become a TimeSpan of 1 min 30 s, which is passed to ZombieMath.TimeSpanToString.
        /// </summary>
        void OnLuckyTimeCountDownStarted()
        {
            view.offerNotReadyObj.SetActive(true);
            view.offerReadyObj.SetActive(false);
            view.btnGetOneLucky.transform.DoFadeIncludeChildren(0.5f, 0.2f, 0);

            _countDownTime = TimeSpan.FromSeconds(playerData.Detail.luckySpinOfferTimeRemain);

            view.lbOfferNotReadyCountDown.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_3"), ZombieMath.TimeSpanToString(_countDownTime));
        }

        void OnLuckyTimeCountDownUpdatePerSecond()
        {
            _countDownTime = TimeSpan.FromSeconds(playerData.Detail.luckySpinOfferTimeRemain);

            view.lbOfferNotReadyCountDown.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_3"), ZombieMath.TimeSpanToString(_countDownTime));
        }

        /// <summary>
        /// Clears the ad guard and empties the not-ready countdown label.
        /// </summary>
        void OnLuckyTimeCountDownFinished()
        {
            clickShowVideoAds = false;
            view.lbOfferNotReadyCountDown.text = string.Empty;
        }


        /// <summary>
        /// Stops the watch-ad dot animation. When a spin is being used, the popup slides 70 units
        /// left.
        /// </summary>
        public void Close()
        {
            if (buttonTextIE != null)
                StopCoroutine(buttonTextIE);

            if(clickedOnUseSpin)
            {
                PopupController.CloseWithAnimate(transform, Vector3.left * 70f);
            }
            else
            {
                PopupController.CloseWithAnimate(this.transform);
            }
            dispatcher.RemoveListener(GameEvent.OnFetchedAd, OnFetchedAd);
        }

        public GamePopup Name
        {
            get { return GamePopup.LuckSpinOverview; }
        }

        /// <summary>
        /// Restores the watch-ad label. It then brightens the button only under the same conditions
        /// that View_btnGetOneLucky_OnClick accepts.
        /// </summary>
        void OnFetchedAd()
        {
            if (buttonTextIE != null)
                StopCoroutine(buttonTextIE);
            view.lbWatchAd.text = ScriptLocalization.Get("TID_BT_LUCKYWHEEL_1");

            if (playerData.Detail.saleManOfferTime < 1 || playerData.Detail.luckySpinOfferTimeRemain > 1 || clickShowVideoAds)
                return;

            view.btnGetOneLucky.transform.DoFadeIncludeChildren(1f, 0.3f, 0);
        }
    }
}
