/*
 * Shows the end-of-battle result popup, registered both with the popup controller and in the
 * service locator. OpenPopup only switches between win and lose content; Open is what makes the
 * popup visible. The three buttons either end the battle and open the reward popup, or close and
 * end the battle, or close and retry through the battle bridge.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Big;

namespace VellaDor.Zombie.UI
{
    public class BattleResultPopupMediator : EventMediator, IPopupView
    {

        [Inject]
        public BattleResultPopupView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public IBattleGameBridge battleGameBridge { get; set; }

        public override void OnRegister()
        {
            popupController.PopupDict.Add(GamePopup.BattleResult, this);
            Utils.ServiceLocator.Set<BattleResultPopupMediator>(this);
            gameObject.SetActive(false);
            view.btnLetOpenIt.OnClick += LetOpenIt;
            view.btnTryAgain.OnClick += TryAgain;
            view.btnGiveUp.OnClick += GiveUp;
        }

        /// <summary>
        /// Only the win flag is read here; it decides which of the two content objects is active.
        /// </summary>
        public void OpenPopup(bool win, BigDouble totalGas, int chest = -1)
        {
            view.winContent.SetActive(win);
            view.loseContent.SetActive(!win);
        }

        private void LetOpenIt()
        {
            // Same BattleEnd arguments as GiveUp, but the reward popup opens instead of this one
            // closing first.
            battleGameBridge.BattleEnd(true, false);
            popupController.Open(GamePopup.BattleReward);
        }

        private void GiveUp()
        {
            // Closes before ending the battle, the opposite order to LetOpenIt.
            popupController.CloseCurrentPopup(true);
            battleGameBridge.BattleEnd(true, false);
        }

        private void TryAgain()
        {
            popupController.CloseCurrentPopup(true);
            // Retrying goes through the bridge, with no BattleEnd call before it.
            battleGameBridge.ReTryBattle();
        }

        #region IPopupView implementation

        public void Close()
        {
            PopupController.CloseWithAnimate(transform);
        }

        public void Open()
        {
            gameObject.SetActive(true);
            PopupController.OpenWithAnimate(transform);
        }

        public GamePopup Name
        {
            get
            {
                return GamePopup.BattleResult;
            }
        }

        #endregion
    }
}
