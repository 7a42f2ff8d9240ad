/*
 * Runs the lucky-wheel popup. A button press spends one spin, picks a random reward, turns the
 * wheel to that reward's slot and, after a flashing glow, swaps this popup for
 * LuckySpinEndMediator. The reward is written to the end mediator before that popup opens.
 * isSpinning blocks further spins until Open or the end popup's Close clears it.
 */
using I2.Loc;
using VellaDor.Zombie.Common;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Controller;
using DG.Tweening;
using System;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class LuckySpinStartMediator : EventMediator, IPopupView
    {
        public bool disableClose;
        public bool nextSpin;
        /// <summary>
        /// Set when a spin starts; cleared by Open and by LuckySpinEndMediator.Close.
        /// </summary>
        public bool isSpinning;
        private LuckyRewardType rewardType;
        public int testIndex;

        [Inject]
        public LuckySpinStartView view { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }
        
        [Inject]
        public SignalManager signalManager { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        override public void OnRegister()
        {
            ServiceLocator.Set<LuckySpinStartMediator>(this);
            view.btnUseSpin.OnClick += View_btnUseSpin_OnClick;
            popupController.PopupDict.Add(GamePopup.LuckySpinStart, this);
            gameObject.SetActive(false);
        }

        void View_btnUseSpin_OnClick()
        {
            disableClose = true;
            DoSpin();
        }

        void DoSpin()
        {
            // Ignores presses while the wheel is turning or when no spins remain.
            if (isSpinning || playerData.Detail.luckySpinRemain <= 0)
            {
                return;
            }

            // luckySpinRemain is read for the label after the -1 dispatch, so the label shows the
            // count after this spin once a listener has applied it.
            signalManager.changeLuckySpinSignal.Dispatch(-1);
            view.lbSpinRemain.text = "X" + playerData.Detail.luckySpinRemain;
            ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_spinning_sfx, false, 1);
            view.btnUseSpin.transform.DoFadeIncludeChildren(0.4f, 0.3f, 0);
            view.spinGlow.color = new Color(1, 1, 1, 0);
            // The integer Range excludes 10, so results 0 to 9 select one of ten 36-degree slots,
            // and 2160 adds six full turns; a value of 3 gives 3 * 36 + 2160 = 2268 degrees added
            // to the wheel's rotation.
            rewardType = (LuckyRewardType)UnityEngine.Random.Range(0, 10);
            int rewardAngle = rewardType.GetHashCode() * 36 + 2160;
            isSpinning = true;

            // The clone is remapped after the angle is fixed, so the wheel stops on the clone's
            // slot but the reward granted is TwoLuckySpin.
            if (rewardType == LuckyRewardType.TwoLuckySpinClone)
            {
                rewardType = LuckyRewardType.TwoLuckySpin;
            }

            ServiceLocator.Get<LuckySpinEndMediator>().rewardType = rewardType;
            view.circleDeck.transform
                .DOLocalRotate(new Vector3(0, 0, rewardAngle), 5.5f, RotateMode.WorldAxisAdd)
                .SetEase(Ease.OutBack, 0.3f, 0.6f)
                .OnComplete(() => DoSpinCompleted());
            dispatcher.Dispatch(GameEvent.LuckyWheelStartSpinning);
        }

        /// <summary>
        /// Seven yoyo loops of 0.26 seconds flash the glow for about 1.8 seconds before the end
        /// popup replaces this one.
        /// </summary>
        void DoSpinCompleted()
        {
            view.spinGlow
                .DOFade(1, 0.26f)
                .SetEase(Ease.OutFlash)
                .SetLoops(7, LoopType.Yoyo)
                .OnComplete(() =>
                    {
                        ServiceLocator.Get<PopupController>().CloseCurrentPopup(false);
                        ServiceLocator.Get<PopupController>().Open(GamePopup.LuckySpinEnd);
                    });
        }

        public void Open()
        {
            view.spinGlow.color = new Color(1, 1, 1, 0);
            view.btnUseSpin.transform.DoFadeIncludeChildren(1f, 0.3f, 0);
            view.lbSpinRemain.text = "X" + playerData.Detail.luckySpinRemain;
            isSpinning = false;
            nextSpin = false;
            disableClose = false;
            // 18 degrees is half a slot, the starting angle that DoSpin's 36-degree steps are
            // added to.
            view.circleDeck.transform.localEulerAngles = new Vector3(0f, 0f, 18.0f);
            gameObject.transform.localPosition = Vector3.right * 70f;
            PopupController.OpenWithAnimate(transform, Vector3.zero, 0.8f);
            ServiceLocator.Get<ISoundEngine>().CrossOutMusic(1);
        }

        public void Close()
        {
            PopupController.OpenWithAnimate(transform, Vector3.right * 70f, 0.8f);
            ServiceLocator.Get<ISoundEngine>().PlayConnection(0);
        }

        public GamePopup Name
        {
            get { return GamePopup.LuckySpinStart; }
        }
    }
}
