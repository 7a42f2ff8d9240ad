/*
 * Shows the result popup after a lucky-wheel spin, grants the reward and decides what the player
 * does next. LuckySpinStartMediator writes rewardType and then opens this popup. Open resets the
 * panels, plays the slide-in and calls SpinReward, which plays a sound and hands off to one reward
 * method. Each reward method sets the labels, queues an effect through CreateFX, and either
 * dispatches the signal that grants the reward or changes player data directly. The buttons close
 * the popup and set the game state, and Close slides the popup out, lets the wheel spin again and
 * recycles the effect.
 */
using I2.Loc;
using UnityEngine;
using System.Collections;
using VellaDor.Utils;
using DG.Tweening;
using System;
using VellaDor.Big;
using VellaDor.Database.Google;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Controller;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class LuckySpinEndMediator : EventMediator, IPopupView
    {
        /// <summary>
        /// Set by LuckySpinStartMediator.DoSpin before this popup opens; Open reads it to grant the
        /// reward and OnBtnAwesomeClick reads it to choose the next step.
        /// </summary>
        public LuckyRewardType rewardType;
        /// <summary>
        /// Holds only the most recent effect spawned by CreateFX, which DisableFX returns to the
        /// pool after Close.
        /// </summary>
        private GameObject mRewardFxObj;

        [Inject]
        public LuckySpinEndView view { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public SignalManager signalManager { get; set; }

        [Inject]
        public IGlobalGameState gameState { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModel { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public OpenChestSignal openChestSignal { get; set; }
        [Inject]
        public PassingTimeSignal passingTimeSignal { get; set; }

        override public void OnRegister()
        {
            // Registered both in PopupDict and in the ServiceLocator, so the start mediator can
            // reach this instance to set rewardType; the object stays hidden until the popup
            // controller opens it.
            popupController.PopupDict.Add(GamePopup.LuckySpinEnd, this);
            ServiceLocator.Set<LuckySpinEndMediator>(this);
            view.btnAwesome.OnClick += OnBtnAwesomeClick;
			gameObject.SetActive(false);
            view.CoffeeTimeRewardsActiveButton.OnClick += OnCoffeeTimeRewardsActiveButtonClick;
            view.btnSaveIt.OnClick += View_btnSaveIt_OnClick;
        }

        /// <summary>
        /// Keeps the super coffee time for later: the buttons come back, the state returns to
        /// Normal and the popup closes, and IsSuperCoffeeTimeAvailable stays as SuperCoffeeTime set
        /// it.
        /// </summary>
        void View_btnSaveIt_OnClick()
        {
            ServiceLocator.Get<ButtonController>().OpenAllButton(true);
            gameState.currentState = GameState.Normal;
            dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
            ServiceLocator.Get<PopupController>().CloseCurrentPopup(true);
        }

        /// <summary>
        /// Uses the super coffee time at once: the buttons are disabled and the state switches to
        /// CoffeTime and is broadcast before the popup closes, then the coffee effect and
        /// coffeeTimeSignal fire.
        /// </summary>
        void OnCoffeeTimeRewardsActiveButtonClick()
        {
            ServiceLocator.Get<ButtonController>().OpenAllButton(false);
            gameState.currentState = GameState.CoffeTime;
            dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
            popupController.CloseCurrentPopup(true);
            ServiceLocator.Get<UICoffeeTimeEffect>().CoffeeTimeActivated();
            ServiceLocator.Get<SignalManager>().coffeeTimeSignal.Dispatch();
        }

        /// <summary>
        /// TwoLuckySpin leads straight back to the wheel so the granted spins can be used; every
        /// other reward returns the game to Normal.
        /// </summary>
        void OnBtnAwesomeClick()
        {
            if (rewardType == LuckyRewardType.TwoLuckySpin)
            {
                ServiceLocator.Get<PopupController>().CloseCurrentPopup(false);
                ServiceLocator.Get<PopupController>().Open(GamePopup.LuckySpinStart);
            }
            else
            {
                ServiceLocator.Get<ButtonController>().OpenAllButton(true);
                gameState.currentState = GameState.Normal;
                dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);
                ServiceLocator.Get<PopupController>().CloseCurrentPopup(true);

                if (rewardType == LuckyRewardType.OneCommonChest)
                {
                    // The chest is opened here, after the popup has closed and the state has been
                    // reset, because OpenOneCommonChest only sets the effect and label.
                    openChestSignal.Dispatch(ChestType.Common, false);
                }
            }
        }

        /// <summary>
        /// Each case plays one sound and calls one grant method with a fixed amount, e.g. SmallTime
        /// passes 1 and BigTime passes 2 to PassingTime, and FogAway adds 3600 seconds. A value
        /// with no case grants nothing and sets no labels.
        /// </summary>
        void SpinReward(LuckyRewardType rewardType)
        {
            switch (rewardType)
            {
                case LuckyRewardType.TenDiamonds:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_greatreward_sfx, false, 1f);
                    PlusDiamonds(10);
                    break;
                case LuckyRewardType.OneCommonChest:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_super_sfx, false, 1f);
                    OpenOneCommonChest();
                    break;
                case LuckyRewardType.BigTime:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_nonsuperreward_sfx, false, 1f);
                    PassingTime(2);
                    break;
                case LuckyRewardType.FogAway:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_nonsuperreward_sfx, false, 1f);
                    PlusFogAway(3600);
                    break;
                case LuckyRewardType.ThreeDiamonds:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_supersmallreward_sfx, false, 1f);
                    PlusDiamonds(5);
                    break;
                case LuckyRewardType.SuperCoffeeTime:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_super_sfx, false, 1f);
                    SuperCoffeeTime();
                    break;
                case LuckyRewardType.TwoLuckySpin:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_greatreward_sfx, false, 1f);
                    OneLuckySpin(2);
                    break;
                case LuckyRewardType.SmallTime:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_nonsuperreward_sfx, false, 1f);
                    PassingTime(1);
                    break;
                case LuckyRewardType.FifteenDiamonds:                    
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ui_luckyspin_nonsuperreward_sfx, false, 1f);
                    PlusDiamonds(25);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Grants spins by dispatching the count on changeLuckySpinSignal, the same signal DoSpin
        /// sends -1 on; with 2 the label is the TID_LUCKYWHEEL_20 text formatted with "2", followed
        /// by TID_LUCKYWHEEL_21.
        /// </summary>
        void OneLuckySpin(int number)
        {
            StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinExtraSpin));
            view.lbrewardNumber.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_20"), number.ToString()) + " " +
                (number <= 1 ? ScriptLocalization.Get("TID_LUCKYWHEEL_21") : ScriptLocalization.Get("TID_LUCKYWHEEL_21"));
            signalManager.changeLuckySpinSignal.Dispatch(number);
        }

        /// <summary>
        /// Adds the seconds to FacebookTimeRemain and clears the amount label.
        /// </summary>
        void PlusPayDay(int seconds)
        {
            StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinExtraSpin));
            view.lbrewardNumber.text = string.Empty;
            playerData.Bonus.FacebookTimeRemain += seconds;
        }

        /// <summary>
        /// Sets the level-up price factor to 0.5 in every room, waits 20 seconds, then sets it back
        /// to 1; the room count is read again for the reset loop.
        /// </summary>
        IEnumerator PlusUpgradeRoutine()
        {
            for (int i = 0; i < roomViewModel.Count; i++)
            {
                roomViewModel[i].model.LevelUpPriceReduceTemp = 0.5f;
            }
            yield return new WaitForSeconds(20f);

            for (int i = 0; i < roomViewModel.Count; i++)
            {
                roomViewModel[i].model.LevelUpPriceReduceTemp = 1;
            }
        }

        public void PlusUpgrade()
        {
            StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinLevelUpDiscount));
            view.lbrewardNumber.text = ScriptLocalization.Get("TID_LUCKYWHEEL_23");
            view.lbrewardInfo.text = ScriptLocalization.Get("TID_LUCKYWHEEL_14");
            // Runs on routineRunner rather than on this MonoBehaviour, because a coroutine started
            // here would stop if this popup's object were deactivated, leaving prices halved.
            routineRunner.StartCoroutine(PlusUpgradeRoutine());
        }

        /// <summary>
        /// Sets the state to Normal, then applies fog-away in one of three ways. If none is active,
        /// it starts a one-hour fog-away. If the time remaining plus seconds reaches FogAwaySecond,
        /// it dispatches -1 and clamps the remainder to that cap. Otherwise it dispatches and
        /// stores the sum. For example, 1800 remaining plus 3600 gives 5400, which is sent and
        /// saved if it is below the cap.
        /// </summary>
        public void PlusFogAway(int seconds)
        {
            gameState.currentState = GameState.Normal;
            StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinYoloBoost));
            view.lbrewardNumber.text = string.Empty;
            view.lbrewardInfo.text = ScriptLocalization.Get("TID_LUCKYWHEEL_12");
            if (!playerData.Bonus.IsApplyFogAway)
            {
                ServiceLocator.Get<SignalManager>().fogAwayActiveSignal.Dispatch(false, (int)ZombieGameConstant.FogAwayOneHour);
            }
            else if (TimeSpan.FromSeconds(playerData.Bonus.FogAwayTimeRemain + seconds).TotalSeconds >= ZombieGameConstant.FogAwaySecond)
            {
                ServiceLocator.Get<SignalManager>().fogAwayActiveSignal.Dispatch(false, -1);
                playerData.Bonus.FogAwayTimeRemain = (int)ZombieGameConstant.FogAwaySecond;
            }
            else
            {
                ServiceLocator.Get<SignalManager>().fogAwayActiveSignal.Dispatch(false, playerData.Bonus.FogAwayTimeRemain + seconds);
                playerData.Bonus.FogAwayTimeRemain += seconds;
            }
        }

        /// <summary>
        /// Swaps the normal result panel for the coffee-time panel, whose buttons lead to the
        /// activate and save handlers. It also zeroes the coffee countdown and marks a super coffee
        /// time as available.
        /// </summary>
        public void SuperCoffeeTime()
        {
            view.lbrewardNumber.text = string.Empty;
            view.lbrewardInfo.text = string.Empty;
            view.ShowCoffeeTimeRewards();
            playerData.Detail.makingCoffeeTimeCountDown = 0;
            playerData.Bonus.IsSuperCoffeeTimeAvailable = true;
            dispatcher.Dispatch(GameEvent.GetSuperCoffeeTime);
        }

        /// <summary>
        /// Picks the effect by size: only values below 5 use the small diamond effect, so 10 or 25
        /// both get FXLuckySpin10Diamonds. The value is then dispatched as a BigDouble on
        /// changeDiamondSignal.
        /// </summary>
        public void PlusDiamonds(int value)
        {
            if (value < 5)
            {
                StartCoroutine(CreateFX(ResourceConfig.FXLuckySpin3Diamonds));
            }
            else
            {
                StartCoroutine(CreateFX(ResourceConfig.FXLuckySpin10Diamonds));
            }
            view.lbrewardNumber.text = string.Format(ScriptLocalization.Get("TID_LUCKYWHEEL_24"), value.ToString());
            signalManager.changeDiamondSignal.Dispatch((BigDouble)value);
        }

        /// <summary>
        /// Shows only the effect and the label; the chest itself is opened by OnBtnAwesomeClick.
        /// </summary>
        public void OpenOneCommonChest()
        {
            StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinToolbox));
            view.lbrewardNumber.text = ScriptLocalization.Get("TID_LUCKYWHEEL_25");
        }

        /// <summary>
        /// A value of 1 gets the small-time effect and the TID_LUCKYWHEEL_28 suffix, and any other
        /// value gets the big-time ones. The number is prepended with no space, so 2 becomes "2"
        /// followed by the localized text. passingTimeSignal carries the same value.
        /// </summary>
        public void PassingTime(int value)
        {
            if (value == 1)
            {
                StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinSmallTime));
                view.lbrewardNumber.text = value + ScriptLocalization.Get("TID_LUCKYWHEEL_28");
            }
            else
            {
                StartCoroutine(CreateFX(ResourceConfig.FXLuckySpinBigTime));
                view.lbrewardNumber.text = value + ScriptLocalization.Get("TID_LUCKYWHEEL_27");
            }
            passingTimeSignal.Dispatch(value);
        }

        /// <summary>
        /// Resets to the normal panel in case an earlier super coffee result left the coffee panel
        /// showing. It clears lbrewardInfo because only some reward methods set it, and runs
        /// SpinReward last so the reward's labels are not overwritten.
        /// </summary>
        public void Open()
        {
            view.ShowNormalRewards();
            dispatcher.Dispatch(GameEvent.UseLuckySpin);
            // Starts 70 units to the left and slides to the centre over 0.6 seconds, the same
            // delay CreateFX waits before spawning the effect.
            gameObject.transform.localPosition = Vector3.left * 70f;
            PopupController.OpenWithAnimate(transform, Vector3.zero, 0.6f);
            view.lbrewardInfo.text = string.Empty;
            SpinReward(rewardType);
        }

        /// <summary>
        /// Waits out the 0.6-second slide-in, then spawns the named effect from the pool under
        /// effectRoot and resets its transform through GameUtils.
        /// </summary>
        IEnumerator CreateFX(string effectName)
        {
            yield return new WaitForSeconds(0.6f);
            mRewardFxObj = ObjectPool.Spawn(effectName);
            mRewardFxObj.transform.SetParent(view.effectRoot.transform);
            GameUtils.ResetToDefaultValue(mRewardFxObj.transform);
        }

        /// <summary>
        /// Slides out to 70 units right and clears isSpinning on the start mediator so DoSpin
        /// accepts a new spin; the effect is recycled 0.6 seconds later.
        /// </summary>
        public void Close()
        {
            PopupController.OpenWithAnimate(transform, Vector3.right * 70f, 0.8f);
            ServiceLocator.Get<LuckySpinStartMediator>().isSpinning = false;
            StartCoroutine(DisableFX());
        }

        IEnumerator DisableFX()
        {
            yield return new WaitForSeconds(0.6f);
            // Null until CreateFX has spawned an effect at least once.
            if (mRewardFxObj != null)
            {
                ObjectPool.Recycle(mRewardFxObj);
            }  
        }

        /// <summary>
        /// The key this popup is registered under in PopupDict.
        /// </summary>
        public GamePopup Name
        {
            get { return GamePopup.LuckySpinEnd; }
        }
    }
}
