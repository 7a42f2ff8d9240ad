/*
 * Registers a popup with no content under the FinishAllBattle key and keeps it hidden until the
 * popup controller opens it. Open activates it and plays the shared open animation; Close only
 * plays the shared close animation and does not deactivate the object itself.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class FinishAllBattlePopupMediator : EventMediator, IPopupView
    {

        [Inject]
        public FinishAllBattlePopupView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        public override void OnRegister()
        {
            popupController.PopupDict.Add(GamePopup.FinishAllBattle, this);
            gameObject.SetActive(false);
            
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
                return GamePopup.FinishAllBattle;
            }
        }

        #endregion
    }
}
