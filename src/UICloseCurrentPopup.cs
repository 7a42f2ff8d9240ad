/*
 * Turns a tk2d UI item's click into closing whichever popup the popup controller reports as
 * current, and restores the room UI when popups close. OnEnable and OnDisable pair up subscription
 * and removal for both the click event and the InGamePopupClose signal, so the handlers are live
 * only while the object is enabled. A click first passes a chain of early returns: tutorial,
 * chest-shop step, blocked popup names, or a spinning wheel. Only if none applies does it reopen
 * buttons, set the shared game state to Normal, broadcast the matching events, close the popup and
 * play the button sound.
 */
using I2.Loc;
using UnityEngine;

public class UICloseCurrentPopup : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Awake; it stays null when the GameObject has no tk2dUIItem, and then
    /// clicks are never subscribed.
    /// </summary>
    private tk2dUIItem uiItem;

    private void Awake()
    {
        uiItem = GetComponent<tk2dUIItem>();
    }

    void OnPopupClose()
    {
        // Buttons are reopened only when neither the level-up nor the add-friend mediator reports
        // itself active; otherwise they are left as they are.
        if (!VellaDor.Zombie.UI.LevelUpMediator.isActive && !VellaDor.Zombie.UI.AddFriendMediator.isActive)
            VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.ButtonController>().OpenAllButton(true);
    }

    private void OnEnable()
    {
        // The same null check appears in OnDisable, so subscription and removal stay balanced.
        if (uiItem != null)
            uiItem.OnClick += UiItem_OnClick;
        VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.AddListener(VellaDor.Zombie.Common.GameEvent.InGamePopupClose
                                                                                                    , OnPopupClose);
    }

    private void UiItem_OnClick()
    {
        // During the tutorial, or while the first chest-shop step is showing, a click does
        // nothing: no popup is closed and no sound plays.
        if (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.TutorialController>().IsInTutorial ||
            VellaDor.Zombie.Tutorial.FirstTimeOpenChestShopStep.isShowing)
            return;

        // With no current popup the click has no effect at all.
        if (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup != null)
        {
            // The battle result popup can never be dismissed from here, and the progress sync
            // popup only once its view sets allowToClose.
            if (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.BattleResult ||
                (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.ProgressSync 
                && !VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.ProgressSyncPopupMediator>().view.allowToClose))
                return;

            // These popups, and any popup while the lucky spin is still spinning, are also left
            // open.
            if (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.CoffeeTimeFinish
                || VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.LuckySpinStartMediator>().isSpinning
                || VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.LuckySpinEnd
                || VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.ProgressSyncConfirm
                || VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().currentPopup.Name == VellaDor.Zombie.UI.GamePopup.ProgressSyncSuccess)
                return;

            if (!VellaDor.Zombie.UI.LevelUpMediator.isActive && !VellaDor.Zombie.UI.AddFriendMediator.isActive)
            {
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.ButtonController>().OpenAllButton(true);
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.Dispatch(VellaDor.Zombie.Common.GameEvent.CloseButtonClick);
                // State is set to Normal before RoomUINormalState and ChangeGameState go out, so
                // listeners read the new value; ChangeGameState also carries it as payload.
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().gameState.currentState = VellaDor.Zombie.GameState.Normal;
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.Dispatch(VellaDor.Zombie.Common.GameEvent.RoomUINormalState);
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.Dispatch(VellaDor.Zombie.Common.GameEvent.ChangeGameState
                                                                                                     , VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().gameState.currentState);
            }
            // Runs even when the button reopening above was skipped, so the popup closes whatever
            // the level-up or add-friend state.
            VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().CloseCurrentPopup(true);
            VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.ISoundEngine>().PlaySFX(VellaDor.Zombie.SoundFxName.Button, false, 1f);
            // Checked after CloseCurrentPopup; closing while previousPopup names either moving-on
            // popup also sends MovingOnDiscard.
            if (VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().previousPopup.Name == VellaDor.Zombie.UI.GamePopup.MovingOnReady
                || VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.UI.PopupController>().previousPopup.Name == VellaDor.Zombie.UI.GamePopup.MovingOnPreperation)
            {
                VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.Dispatch(VellaDor.Zombie.Common.GameEvent.MovingOnDiscard);
            }
        }

    }

    private void OnDisable()
    {
        if (uiItem != null)
            uiItem.OnClick -= UiItem_OnClick;
        // Removal uses the same method group as OnEnable, so exactly the listener added there is
        // taken off.
        VellaDor.Utils.ServiceLocator.Get<VellaDor.Zombie.SignalManager>().dispatcher.RemoveListener(VellaDor.Zombie.Common.GameEvent.InGamePopupClose
                                                                                                       , OnPopupClose);
    }
}
