/*
 * Shows the no-internet popup. On registration it adds itself to the popup controller under
 * NoInternet and starts hidden; Open and Close animate its transform through PopupController's
 * static helpers. The got-it button returns the game to Normal and reopens all buttons unless the
 * state is AddFriend, then dispatches the current state and closes the current popup.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class NoInternetPopupMediator : EventMediator, IPopupView
    {
        [Inject]
        public NoInternetPopupView view
        {
            get;
            set;
        }

        [Inject]
        public IGlobalGameState gameState
        {
            get;
            set;
        }

        [Inject]
        public IPopupController popupController
        {
            get;
            set;
        }

        public override void OnRegister()
        {
            this.popupController.PopupDict.Add(GamePopup.NoInternet, this);
            base.gameObject.SetActive(false);
            this.view.gotItButton.OnClick += this.View_gotItButton_OnClick;
        }

        private void View_gotItButton_OnClick()
        {
            // In AddFriend the state is kept, and ChangeGameState is still dispatched with it.
            bool flag = this.gameState.currentState != GameState.AddFriend;
            if (flag)
            {
                this.gameState.currentState = GameState.Normal;
                ServiceLocator.Get<ButtonController>().OpenAllButton(true);
            }
            this.dispatcher.Dispatch(GameEvent.ChangeGameState, this.gameState.currentState);
            this.popupController.CloseCurrentPopup(true);
        }

        public void Open()
        {
            PopupController.OpenWithAnimate(base.transform);
        }

        public void Close()
        {
            PopupController.CloseWithAnimate(base.transform);
        }

        /// <summary>
        /// Matches the key this mediator registers under in PopupDict.
        /// </summary>
        public GamePopup Name
        {
            get
            {
	            return GamePopup.NoInternet;
            }
        }
    }
}
