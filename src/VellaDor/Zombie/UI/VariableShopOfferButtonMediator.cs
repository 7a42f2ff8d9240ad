/*
 * Shop-offer button mediator. On register it positions the button, hooks its click, registers it
 * with ButtonController and subscribes to events. The button is shown after data loads and after
 * the first battle win, and a new offer lights its "new" marker. A click acts only in MainTown: it
 * closes the other buttons, opens the SaleOff popup and clears the marker. Show and Hide both go
 * through the view's Appear, which does nothing until a battle has been won.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using DG.Tweening;
using strange.extensions.mediation.impl;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class VariableShopOfferButtonMediator : EventMediator
    {
        private int playerLoginTime;

        [Inject]
        public VariableShopOfferButtonView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject]
        public IGlobalGameState globalGameState { get; set; }

        public override void OnRegister()
        {
            view.newObj.SetActive(false);

            // The start position is set here. The view's Appear later moves only x, to 7 or -7.
            base.gameObject.transform.localPosition = new Vector3(-62, 33, 0);
            view.btnVariableShop.OnClick += OnButtonClick;
            ServiceLocator.Get<ButtonController>().AddState(ButtonState.variableShop, view);
            this.dispatcher.AddListener(GameEvent.GetNewOffer, OnGetNewOffer);
            this.dispatcher.AddListener(GameEvent.FirstWinBattle,OnFirstWinBattle);
            this.dispatcher.AddListener(GameEvent.LoadDataSuccess, OnLoadDataSuccess);
        }

        private void OnLoadDataSuccess()
        {
            Show();
        }

        private void OnFirstWinBattle()
        {
            Show();
        }

        public void OnGetNewOffer()
        {
            view.newObj.SetActive(true);
        }

        /// <summary>
        /// Reads the state from the GameGlobalState service and hides the button outside MainTown.
        /// </summary>
        void OnChangeGameSate()
        {
            if (ServiceLocator.Get<GameGlobalState>().currentState != GameState.MainTown)
            {
                Hide();
                return;
            }
            Show();
        }

        void Show()
        {
            view.Appear(true);
        }

        IEnumerator WaitInternet()
        {
            // Polls every 2 seconds until the internet is reachable, then shows the button.
            while (!HTTP.HTTPRequestManager.IsInternetAvailable())
            {
                yield return new WaitForSeconds(2f);
            }
            view.Appear(true);
        }

        void OnBuySaleOff()
        {
            // Detaches OnChangeGameSate from the SignalManager dispatcher's ChangeGameState event.
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.ChangeGameState, OnChangeGameSate);
        }

        void Hide()
        {
            view.Appear(false);
        }

        void OnButtonClick()
        {
            if (globalGameState.currentState != GameState.MainTown)
            {
                return;
            }
            ServiceLocator.Get<ButtonController>().CloseAllButtonExcept(view, false);
            popupController.Open(GamePopup.SaleOff);
            view.newObj.SetActive(false);
        }
    }
}
