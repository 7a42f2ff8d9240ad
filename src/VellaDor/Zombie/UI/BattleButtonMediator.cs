/*
 * Controls the battle button's visibility and click. OnRegister places the button off-screen and
 * subscribes to game events. When data finishes loading, it decides whether the button is enabled
 * and stores that decision in the shared ButtonEnableData, so Start and the later handlers read
 * the same flag. Moving-on disables the button, unlocking battle enables and shows it, and season
 * events toggle the "new" marker. A click acts only in MainTown: it closes the other buttons and
 * opens the BattleMode popup.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class BattleButtonMediator : EventMediator
    {
        /// <summary>
        /// Holds the UTC tick count taken when the mediator registers.
        /// </summary>
        private long totalTick;

        [Inject]
        public BattleButtonView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModelList {get; set;}

        [Inject]
        public IGlobalGameState globalGameState { get; set; }

        [Inject]
        public IGlobalGameConfig globalGameConfig { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public AlleyDateTime dateTime { get; set; }

        public override void OnRegister()
        {
            view.objNew.SetActive(false);
            view.clickSignal = new ButtonClickSignal();
            // x = 8 matches the hidden x the view slides to, so the button starts out of view.
            base.transform.localPosition = new Vector2(8, 3.5f);
            totalTick = AlleyDateTime.UtcNowTicks();
            this.dispatcher.AddListener(GameEvent.LoadDataSuccess, delegate {
                // The click handler is attached only once data has loaded, so clicks before that
                // do nothing.
                view.btnBattle.OnClick += OnClick;
                // For example, 4 unlocked rooms with the chest tutorial flag set enables the
                // button, while 3 rooms disables it whatever the flag.
                if (playerData.Detail.totalRoomIDUnlocked >= 4 && playerData.Tutorial.IsShowFirstTimeOpenChest)
                {
                    ServiceLocator.Get<ButtonEnableData>().battleButton = true;
                    view.IsEnable = ServiceLocator.Get<ButtonEnableData>().battleButton;
                }
                else
                {
                    ServiceLocator.Get<ButtonEnableData>().battleButton = false;
                    view.IsEnable = ServiceLocator.Get<ButtonEnableData>().battleButton;
                }
                view.Appear(view.IsEnable);
            });
            this.dispatcher.AddListener(GameEvent.ChangeGameState, OnChangeGameState);
            this.dispatcher.AddListener(GameEvent.BattleUnlocked, OnUnlockBattle);
            this.dispatcher.AddListener(GameEvent.MovingOnStart, OnMovingOnStart);
            this.dispatcher.AddListener(GameEvent.OnNewSeason, OnNewSeason);
            this.dispatcher.AddListener(GameEvent.OnEndSeason, OnEndSeason);
        }

        void OnMovingOnStart()
        {
            ServiceLocator.Get<ButtonEnableData>().battleButton = false;
            // Appear is not called here, so the button stays where it is until the next Appear
            // call.
            view.IsEnable = false;
        }

        void OnUnlockBattle()
        {
            ServiceLocator.Get<ButtonEnableData>().battleButton = true;
            view.IsEnable = true;
            view.Appear(view.IsEnable);
        }

        public void OnNewSeason()
        {
            view.objNew.SetActive(true);
        }

        public void OnEndSeason()
        {
            view.objNew.SetActive(false);
        }

        private void Start()
        {
            ServiceLocator.Get<ButtonController>().AddState(ButtonState.battle, view);
            view.IsEnable = ServiceLocator.Get<ButtonEnableData>().battleButton;
            view.Appear(view.IsEnable);
        }

        private void CheckTick(long ti)
        {
            // The season index is the tick value divided by the season length and is compared with
            // seasonId offset by one: index 2 matches seasonId 3, and any mismatch shows the
            // marker.
            int currentSeason = (int)ti / ZombieGameConstant.OnSeasonTime;
            if (currentSeason + 1 != playerData.Detail.seasonId)
            {
                OnNewSeason();
            }
        }

        void OnChangeGameState(IEvent payLoad)
        {
            // The event payload must carry a GameState, or the cast throws.
            GameState state = (GameState)payLoad.data;
            if (state == GameState.MainTown)
            {
                // Re-shown on every return to MainTown. Appear hides the button itself when it is
                // disabled.
                view.Appear(view.IsEnable);
            }
        }

        private void OnClick()
        {
            if (!view.IsEnable)
            {
                return;
            }
            if (globalGameState.currentState != GameState.MainTown)
            {
                return;
            }
            this.dispatcher.Dispatch(GameEvent.OnBattleButtonClick);
            // The state is read again after the dispatch. If an OnBattleButtonClick listener moved
            // it away from MainTown, no popup opens.
            if (globalGameState.currentState == GameState.MainTown)
            {
                ServiceLocator.Get<ButtonController>().CloseAllButtonExcept(view, false);
               
                view.clickSignal.Dispatch();
                popupController.Open(GamePopup.BattleMode);
                view.objNew.SetActive(false);
            }
        }
    }
}
