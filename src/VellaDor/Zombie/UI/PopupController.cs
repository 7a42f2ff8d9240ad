/*
 * Tracks which popup is open and switches between popups, registering itself with ServiceLocator
 * as both IPopupController and PopupController. Popup views add themselves to PopupDict by
 * GamePopup key so they can be opened by name. Opening a popup first closes the current one,
 * records it as previousPopup and dispatches close and open events. Closing the current popup
 * moves it to previousPopup and leaves currentPopup null, and static helpers give the scale and
 * slide tweens that popups use to show and hide.
 */
namespace VellaDor.Zombie.UI
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using UnityEngine;
    using strange.extensions.mediation.impl;
    using VellaDor.Zombie;
    using VellaDor.Utils;
    using DG.Tweening;
    using strange.extensions.dispatcher.eventdispatcher.api;
    using strange.extensions.context.api;

    public class PopupController : IPopupController
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        public IPopupView currentPopup { get; set; }
        public IPopupView previousPopup { get; set; }
        public Dictionary<GamePopup, IPopupView> PopupDict { get; set; }

        public PopupController()
        {
            ServiceLocator.Set<IPopupController>(this);
            PopupDict = new Dictionary<GamePopup, IPopupView>();
        }

        /// <summary>
        /// Unlike CloseCurrentPopup, this leaves currentPopup and previousPopup unchanged and also
        /// calls CrossInMusic(2f) on the sound engine.
        /// </summary>
        public void Close(IPopupView popup)
        {
            popup.Close();
            ServiceLocator.Get<ISoundEngine>().CrossInMusic(2f);
            dispatcher.Dispatch(Common.GameEvent.InGamePopupClose);
        }

        public void CloseCurrentPopup(bool raiseCloseEvent = true)
        {
            if(currentPopup != null)
            {
                currentPopup.Close();
                previousPopup = currentPopup;
                currentPopup = null;
                if (raiseCloseEvent)
                {
                    dispatcher.Dispatch(Common.GameEvent.InGamePopupClose);
                }
            }
        }

        public void Open(IPopupView popup)
        {
            // Opening the popup that is already shown does nothing, so the close and open events
            // and the sound are not fired twice.
            if (popup == currentPopup) { return; }

            previousPopup = currentPopup;

            if (previousPopup != null)
            {
                previousPopup.Close();
                dispatcher.Dispatch(Common.GameEvent.InGamePopupClose);
            }

            currentPopup = popup;
            currentPopup.Open();
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.showpopup);
            dispatcher.Dispatch(Common.GameEvent.InGamePopupOpen);

        }

        public void Open(GamePopup popupEnum)
        {
            // Throws KeyNotFoundException if no view is registered under that key.
            Open(PopupDict[popupEnum]);
        }

        [PostConstruct]
        public void PostConstruct()
        {
            ServiceLocator.Set<PopupController>(this);
        }

        public static void OpenWithAnimate(Transform popup)
        {
            // Starts at half size, centred horizontally, and springs to full scale over 0.6
            // seconds.
            popup.localScale = Vector3.one * 0.5f;
            popup.localPosition = new Vector3(0, popup.localPosition.y, popup.localPosition.z);
            popup.gameObject.SetActive(true);
            popup.DOKill();
            popup.DOScale(Vector3.one, 0.6f)
                .SetEase(Ease.OutElastic, 0.06f, 0.36f);
            
        }
        public static void OpenWithoutAnimate(Transform popup)
        {
            popup.localScale = Vector3.one;
            popup.gameObject.SetActive(true);
        }

        public static void CloseWithAnimate(Transform popup)
        {
            // Grows to 1.12 over 0.1 seconds and deactivates only when the tween finishes.
            popup.DOScale(Vector3.one * 1.12f, 0.1f).OnComplete(() => { popup.gameObject.SetActive(false); });
        }
        
        public static void CloseWithoutAnimate(Transform popup)
        {
            popup.gameObject.SetActive(false);
        }

        public static void CloseWithAnimate(Transform popup, Vector3 nextPos,float time = 0.8f)
        {
            // SetEase called after OnComplete still applies to the same tween, which slides to
            // nextPos before deactivating.
            popup.DOLocalMove(nextPos, time).OnComplete(() => { popup.gameObject.SetActive(false); }).SetEase(Ease.OutBack, 0.3f, 0.6f);
        }

        public static void OpenWithAnimate(Transform popup, Vector3 nextPos,float time = 0.8f)
        {
            popup.gameObject.SetActive(true);
            popup.DOKill();
            popup.DOLocalMove(nextPos, time).SetEase(Ease.OutBack, 0.5f, 0.6f);
        }
    }
}
