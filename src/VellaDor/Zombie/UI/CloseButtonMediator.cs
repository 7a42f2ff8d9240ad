/*
 * Handles the close button shown over popups. A click closes the current popup unless a lucky spin
 * or a battle bonus gift is still running. When no level-up or add-friend popup is active, it also
 * reopens the room buttons and returns the game to the Normal state through dispatched events. The
 * CloseLuckyOverView event runs the same restore path without closing a popup, and both paths send
 * MovingOnDiscard after a MovingOn ready or preparation popup.
 */
namespace VellaDor.Zombie.UI
{
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using DG.Tweening;
    using VellaDor.Zombie.Common;
    using VellaDor.Utils;
    using VellaDor.Zombie.Model;
    public class CloseButtonMediator : EventMediator
    {

		/// <summary>
		/// Static so other code can read whether the close button is showing; Open sets it, and
		/// Close and the click paths clear it.
		/// </summary>
		public static bool isActive = false;
        [Inject]
        public IPopupController popupControler { get; set; }

        [Inject]
        public CloseButtonView view { get; set; }

        [Inject]
        public IGlobalGameState gameState { get; set; }

        public override void OnRegister()
        {
             view.closeItem.OnClick += OnBtnCloseClick;
			isActive = false;
            dispatcher.AddListener(GameEvent.CloseLuckyOverView, onChageState);
        }

        void onChageState() 
        {
            isActive = false;
            ServiceLocator.Get<ButtonController>().OpenAllButton(true);
            dispatcher.Dispatch(GameEvent.CloseButtonClick);

            gameState.currentState = GameState.Normal;
            this.dispatcher.Dispatch(GameEvent.RoomUINormalState);
            this.dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.Button_02);
            //Moving On Handle
            if (popupControler.previousPopup.Name == GamePopup.MovingOnReady || popupControler.previousPopup.Name == GamePopup.MovingOnPreperation)
            {
                dispatcher.Dispatch(GameEvent.MovingOnDiscard);
            }
        }


        void OnEnable()
        {
        }

        void OnDisable()
        {
        }
        

        public void OnBtnCloseClick()
        {
            if (popupControler.currentPopup != null)
            {
				// A diamonCost of 0 on the battle bonus gift mediator also blocks closing, the
				// same as an active spin.
				if (ServiceLocator.Get<LuckySpinStartMediator>().isSpinning 
					|| ServiceLocator.Get<BattleBonusGiftPopupMediator>().isSpinning
					|| ServiceLocator.Get<BattleBonusGiftPopupMediator>().diamonCost == 0 )
                {
                    return;
                }
				isActive = false;

                // When a level-up or add-friend popup is active, the popup still closes below, but
                // the buttons and game state are left alone.
                if (!LevelUpMediator.isActive  && !AddFriendMediator.isActive)
                {
                    ServiceLocator.Get<ButtonController>().OpenAllButton(true);
                    dispatcher.Dispatch(GameEvent.CloseButtonClick);

                    gameState.currentState = GameState.Normal;
                    this.dispatcher.Dispatch(GameEvent.RoomUINormalState);
                    this.dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
                }


                popupControler.CloseCurrentPopup(true);
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.Button_02);

                //Moving On Handle
                if (popupControler.previousPopup.Name == GamePopup.MovingOnReady || popupControler.previousPopup.Name == GamePopup.MovingOnPreperation)
                {
                    dispatcher.Dispatch(GameEvent.MovingOnDiscard);
                }
            }
        }

        void Open()
        {
			// No close button is shown over the MovingOn, fog-away or coffee-time finish popups.
			if (popupControler.currentPopup.Name == GamePopup.MovingOnFinish || popupControler.currentPopup.Name == GamePopup.FogAwayFinish || popupControler.currentPopup.Name == GamePopup.CoffeeTimeFinish) return;
			isActive = true;
            gameObject.SetActive(true);
        }
         void Close()
        {
			isActive = false;
            this.transform.DOScale(Vector3.one * 1.12f, 0.1f).OnComplete(() => { gameObject.SetActive(false); });
        }
    }
}
