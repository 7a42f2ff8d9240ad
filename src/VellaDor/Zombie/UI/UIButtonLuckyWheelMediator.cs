/*
 * Runs the lucky-wheel button and a looping two-phase countdown whose timers live in
 * playerData.Detail: a salesman offer phase, then a lucky-spin countdown. LuckyTimeRoutineProcess
 * raises the Action fields at each phase boundary and each second, and Start subscribes handlers
 * that update the view's labels. The finish handlers seed the other phase's timer, which keeps the
 * loop alternating between the two phases. Start waits half a second before subscribing and starts
 * the routine only outside the tutorial; otherwise OnTutorialFinished starts it. A click in
 * MainTown switches the game state to LuckyWheel.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using System;
using System.Collections;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class UIButtonLuckyWheelMediator : EventMediator
    {
        [Inject]
        public UIButtonLuckyWheelView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public IGlobalGameState state { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        /// <summary>
        /// The coroutine null-checks each action before invoking it, so running with no subscribers
        /// is harmless.
        /// </summary>
        public Action SaleManOfferStarted;
        public Action SaleManUpdatePerSecond;
        public Action SaleManOfferFinished;
        public Action LuckyTimeCountDownStarted;
        public Action LuckyTimeCountDownUpdatePerSecond;
        public Action LuckyTimeCountDownFinished;

        private TimeSpan _countDownTime;
        /// <summary>
        /// Guards against a second routine loop. It is cleared on LoadDataSuccess, which lets the
        /// routine be started again.
        /// </summary>
        bool mIsLuckyTimeProcessStarted;

        public override void OnRegister()
        {
            this.dispatcher.AddListener(GameEvent.LoadDataSuccess, delegate
            {
                mIsLuckyTimeProcessStarted = false;
            });
            ServiceLocator.Set<UIButtonLuckyWheelMediator>(this);
            this.dispatcher.AddListener(GameEvent.GetLuckySpinFinished, OnGetLuckySpinFinished);
        }

        void OnGetLuckySpinFinished(IEvent payLoad)
        {
            if (payLoad != null)
            {
                // The payload data must be a bool. A lost spin zeroes the salesman timer, which
                // ends the salesman phase at its next check.
                bool isWin = (bool)payLoad.data;
                if (!isWin)
                {
                    playerData.Detail.saleManOfferTime = 0;
                }
            }
        }

        IEnumerator LuckyTimeRoutineProcess()
        {
            // A second start exits at once while this flag is set.
            if (mIsLuckyTimeProcessStarted)
            {
                yield break;
            }
            mIsLuckyTimeProcessStarted = true;
            while (true)
            {
                if (playerData.Detail.saleManOfferTime > 0)
                {
                    if (SaleManOfferStarted != null)
                    {
                        SaleManOfferStarted();
                    }
                    while (playerData.Detail.saleManOfferTime > 1)
                    {
                        yield return new WaitForRealSeconds(1f);
                        if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Service.Zone.LuckySpin))
                        {
                            playerData.Detail.saleManOfferTime--;
                        }
                        if (SaleManUpdatePerSecond != null)
                        {
                            SaleManUpdatePerSecond();
                        }
                    }
                    playerData.Detail.saleManOfferTime = 0;
                    if (SaleManOfferFinished != null)
                    {
                        SaleManOfferFinished();
                    }
                }

                // This 0.4-second pause runs on every pass, even when no salesman phase took
                // place.
                yield return new WaitForSeconds(0.4f);
                if (LuckyTimeCountDownStarted != null)
                {
                    LuckyTimeCountDownStarted();
                }
                // If the remaining time is already 1 or less, the loop is skipped and the finish
                // event fires immediately. That handler seeds the salesman timer, so the next pass
                // enters the salesman phase.
                while (playerData.Detail.luckySpinOfferTimeRemain > 1)
                {
                    yield return new WaitForRealSeconds(1f);
                    playerData.Detail.luckySpinOfferTimeRemain--;
                    if (LuckyTimeCountDownUpdatePerSecond != null)
                    {
                        LuckyTimeCountDownUpdatePerSecond();
                    }   
                }
                playerData.Detail.luckySpinOfferTimeRemain = 0;
                if (LuckyTimeCountDownFinished != null)
                {
                    LuckyTimeCountDownFinished();
                }
            }
        }

        IEnumerator Start()
        {
            ServiceLocator.Get<TutorialController>().OnTutorialFinished += OnTutorialFinished;
            ServiceLocator.Get<ButtonController>().AddState(ButtonState.LuckyTime, view);
            view.IsEnable = ServiceLocator.Get<ButtonEnableData>().luckyWheelButton;
            view.clickSignal = new ButtonClickSignal();
            if (view.IsEnable)
            {
                view.Appear(true);
            }
            else
            {
                view.Appear(false);
            }

            view.btnLucky.OnClick += OnLuckyWheelButtonClick;
            // Handlers are subscribed after this half-second wait, and on this path the routine
            // starts only after they are in place.
            yield return new WaitForSeconds(0.5f);
            SaleManOfferStarted += OnSaleManStarted;
            SaleManUpdatePerSecond += OnSaleManUpdatePerSecond;
            SaleManOfferFinished += OnSaleManFinished;
            LuckyTimeCountDownStarted += OnLuckyTimeCountDownStarted;
            LuckyTimeCountDownUpdatePerSecond += OnLuckyTimeCountDownUpdatePerSecond;
            LuckyTimeCountDownFinished += OnLuckyTimeCountDownFinished;
            // During the tutorial the routine is deferred to OnTutorialFinished.
            if (!ServiceLocator.Get<TutorialController>().IsInTutorial)
            {
                routineRunner.StartCoroutine(LuckyTimeRoutineProcess());
            }
        }

        private void OnTutorialFinished()
        {
            routineRunner.StartCoroutine(LuckyTimeRoutineProcess());
        }

        void OnSaleManStarted()
        {
            UnityEngine.Debug.Log("Sale Man Started");
            view.NextOfferObj.SetActive(false);
            view.lbLuckyWheel.gameObject.SetActive(false);
            view.SaleManCountDown.SetActive(true);
            // The salesman countdown is teal. OnLuckyTimeCountDownStarted turns it red.
            view.lbsaleManOfferCountDown.color = new Color32(117, 234, 205, 255);
            view.SaleManCountDown.transform.localPosition = Vector3.zero;
            // Zero-duration tweens act as immediate position sets, so their easing has no visible
            // effect.
            view.spSaleManIcon.transform.DOLocalMoveY(0f, 0f).SetEase(Ease.OutBack);
            view.spSaleManIcon.transform.DOLocalMoveX(3, 0f).SetEase(Ease.OutBack);
            view.particle.transform.DOLocalMoveY(0, 0).SetEase(Ease.OutBack);
            view.particle.transform.DOLocalMoveX(0, 0).SetEase(Ease.OutBack);
            view.lbsaleManOfferCountDown.transform.DOLocalMoveY(-4.7f, 0f);
            view.lbsaleManOfferCountDown.transform.DOLocalMoveX(0, 0f);
            // A remaining time of 30 shows "30 SEC".
            view.lbsaleManOfferCountDown.text = playerData.Detail.saleManOfferTime + " SEC";
        }

        void OnSaleManUpdatePerSecond()
        {
            view.lbsaleManOfferCountDown.text = playerData.Detail.saleManOfferTime + " SEC";
        }
       
        void OnSaleManFinished()
        {
            // The lucky countdown is seeded only when it is not already running, so a remaining
            // 120 seconds is kept rather than reset.
            view.spSaleManIcon.transform.DOLocalMoveY(-14.4f, 0.4f).SetEase(Ease.InBack);
            view.SaleManCountDown.SetActive(false);
            if (playerData.Detail.luckySpinOfferTimeRemain <= 0)
            {
                playerData.Detail.luckySpinOfferTimeRemain = ZombieGameConstant.LuckySpinCountDown;
            }
        }

        void OnLuckyTimeCountDownStarted()
        {
            view.NextOfferObj.SetActive(true);
            view.lbLuckyWheel.gameObject.SetActive(false);
            view.SaleManCountDown.SetActive(false);
            view.lbsaleManOfferCountDown.color = Color.red;
            // The alarm plays only when a sound engine has been registered.
            if (ServiceLocator.Get<ISoundEngine>() != null)
            {
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.Alarm);
            }
            // The remaining seconds are converted to a TimeSpan and formatted with
            // TimeSpanToString.
            _countDownTime = TimeSpan.FromSeconds(playerData.Detail.luckySpinOfferTimeRemain);
            view.nextOfferCountDown.text = ZombieMath.TimeSpanToString(_countDownTime);
        }

        void OnLuckyTimeCountDownUpdatePerSecond()
        {
            _countDownTime = TimeSpan.FromSeconds(playerData.Detail.luckySpinOfferTimeRemain);
            view.nextOfferCountDown.text = ZombieMath.TimeSpanToString(_countDownTime);
        }

        void OnLuckyTimeCountDownFinished()
        {
            view.NextOfferObj.SetActive(false);
            view.lbLuckyWheel.gameObject.SetActive(true);
            view.nextOfferCountDown.text = string.Empty;
            playerData.Detail.luckySpinOfferTimeRemain = 0;
            // Seeding the salesman timer makes the next pass of the routine enter the salesman
            // phase.
            playerData.Detail.saleManOfferTime = ZombieGameConstant.SaleManOfferTime;
        }

        public void OnLuckyWheelButtonClick()
        {
            if (!view.IsEnable)
            {
                return;
            }
            view.clickSignal.Dispatch();
            if (state.currentState == GameState.MainTown)
            {
                // The overview popup opens only when this flag is already false. When it is true,
                // the flag is cleared instead, so the popup appears from the next click onward.
                if (!playerData.OtherInfo.FirstTimeClickOnLuckyWheelButton)
                {
                    popupController.Open(GamePopup.LuckSpinOverview);
                }

                if (playerData.OtherInfo.FirstTimeClickOnLuckyWheelButton)
                {
                    playerData.OtherInfo.FirstTimeClickOnLuckyWheelButton = false;
                }
                ServiceLocator.Get<ButtonController>().OpenAllButton(false);
                state.currentState = GameState.LuckyWheel;
                // Broadcasting ChangeGameState lets other mediators react to the switch; the
                // battle button, for instance, only re-shows on MainTown.
                this.dispatcher.Dispatch(GameEvent.ChangeGameState, state.currentState);
            }
        }
    }
}
