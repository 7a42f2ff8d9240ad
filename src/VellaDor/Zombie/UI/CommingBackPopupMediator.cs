/*
 * Shows a welcome-back popup with the total revenue of the unlocked rooms. After data loads, a
 * coroutine waits 2 seconds and then waits until no popup is open and the game is Normal. It sums
 * CurrentRoomRevenue over every unlocked room and opens the popup only if the sum exceeds 10000;
 * otherwise it just restores the Normal room state. When the popup opens, the collect button
 * becomes a daily-double video offer if an ad is ready and a new day has begun, and a polling
 * coroutine can switch it later.
 */
namespace VellaDor.Zombie.UI
{
    using strange.extensions.mediation.impl;
    using System;
    using System.Collections;
    using System.Timers;
    using VellaDor.Big;
    using VellaDor.Utils;
    using VellaDor.Zombie.Common;
    using VellaDor.Zombie.Model;
    using VellaDor.Zombie.Service;
    using UnityEngine;

    public class CommingBackPopupMediator : EventMediator, IPopupView
    {
        [Inject]
        public CommingBackPopupView view { get; set; }
        [Inject]
        public RoomViewModelCollection roomViewModelCollection { get; set; }

        /// <summary>
        /// Set by Wait from the summed revenue before Open runs, since Open passes it straight to
        /// the view.
        /// </summary>
        private string totalGasString { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public IPlayerData playerData {get;set;}

        [Inject]
        public IRoutineRunner routineRunner { get; set; }
        [Inject]
        public IGlobalGameState gameState { get; set; }

        /// <summary>
        /// Chosen in Open or WaitingForVideoAds, it decides whether the collect click shows a video
        /// ad or only closes the popup.
        /// </summary>
        private bool isDailyDouble;

        public override void OnRegister()
        {
            // Registering under CommingBack lets PopupController.Open(GamePopup.CommingBack) find
            // this view.
            popupController.PopupDict.Add(GamePopup.CommingBack, this);
            dispatcher.AddListener(GameEvent.LoadDataSuccess, () =>
            {
                routineRunner.StartCoroutine(Wait());
            });
            view.btnCollectNow.OnClick += View_btnCollectNow_OnClick;
        }

        private void View_btnCollectNow_OnClick()
        {
            dispatcher.Dispatch(GameEvent.RoomUINormalState);
            gameState.currentState = GameState.Normal;
            this.dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);

            // If the ad is no longer available at click time, the NoInternet popup opens instead
            // of the ad.
            if (isDailyDouble)
            {
                if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.DailyDouble))
                {
                    ServiceLocator.Get<AdMediation>().ShowVideoAds(Zone.DailyDouble);
                    popupController.CloseCurrentPopup(true);
                }
                else
                {
                    popupController.Open(GamePopup.NoInternet); 
                }
            }
            else
            {
                popupController.CloseCurrentPopup(true);
            }
        }

        private IEnumerator Wait()
        {
            yield return new WaitForSeconds(2f);
            // Polling every frame keeps this popup from opening over another popup or outside the
            // Normal state.
            while (ServiceLocator.Get<PopupController>().currentPopup != null || gameState.currentState != GameState.Normal)
            {
                yield return null;
            }
            BigDouble totalGas = new BigDouble(0);
            for (int i = 0; i < roomViewModelCollection.Count; i++)
            {
                if (roomViewModelCollection[i].model.IsUnlocked)
                {
                    totalGas += roomViewModelCollection[i].model.CurrentRoomRevenue;
                }
            }

            if (totalGas > 10000)
            {
                totalGasString = VellaDor.Big.BigString.ToString(totalGas, 2);
                popupController.Open(this);
            }
            else
            {
                dispatcher.Dispatch(GameEvent.RoomUINormalState);
                gameState.currentState = GameState.Normal;
                this.dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
            }
        }
        public void Open()
        {
            gameObject.SetActive(true);
            view.Init(totalGasString);  
            if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.DailyDouble))
            { 
                TimeSpan ts = TimeSpan.FromTicks(playerData.OtherInfo.LastTimeUseDailyDouble);
                // TimeSpan.Days counts whole days in the tick value, so this compares day numbers;
                // a last use on an earlier day than now gives different counts and makes the daily
                // double available.
                if (ts.Days != TimeSpan.FromTicks(AlleyDateTime.NowTicks()).Days)
                {
                    isDailyDouble = true;
                    view.spDoneIcon.SetSprite(IconName.Video);
                    view.lbCollectNow.text = I2.Loc.ScriptLocalization.Get("TID_BT_DAILYDOUBLE_1");
                }
                else
                {
                    isDailyDouble = false;
                    view.spDoneIcon.SetSprite(IconName.GreenTick);
                    view.lbCollectNow.text = I2.Loc.ScriptLocalization.Get("TID_BT_DAILYDOUBLE_2");
                }
            }
            else
            {
                isDailyDouble = false;
                view.spDoneIcon.SetSprite(IconName.GreenTick);
                view.lbCollectNow.text = I2.Loc.ScriptLocalization.Get("TID_BT_DAILYDOUBLE_2");

                // Stopping first ensures only one polling coroutine runs if the popup is reopened.
                StopCoroutine("WaitingForVideoAds");
                StartCoroutine("WaitingForVideoAds");
            }
            PopupController.OpenWithAnimate(this.transform);
        }

        IEnumerator WaitingForVideoAds()
        {
            int count = 0;
            // Checks up to 30 times at 0.2 second steps, about 6 seconds, and stops the first time
            // the daily double becomes available.
            while(count < 30)
            {
            yield return new WaitForSeconds(0.2f);
                count++;
                if (ServiceLocator.Get<AdMediation>().IsVideoAdsAvaliable(Zone.DailyDouble))
                {
                    TimeSpan ts = TimeSpan.FromTicks(playerData.OtherInfo.LastTimeUseDailyDouble);
                    if (ts.Days != TimeSpan.FromTicks(AlleyDateTime.NowTicks()).Days)
                    {
                        isDailyDouble = true;
                        view.spDoneIcon.SetSprite(IconName.Video);
                        view.lbCollectNow.text = I2.Loc.ScriptLocalization.Get("TID_BT_DAILYDOUBLE_1");
                        break;
                    }
                }
            }
        }

        public void Close()
        {
            PopupController.CloseWithAnimate(this.transform);
        }
        public GamePopup Name { get { return GamePopup.CommingBack; } }
    }
}
