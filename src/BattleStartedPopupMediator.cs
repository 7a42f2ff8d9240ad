/*
 * Shows the time left before another battle is allowed, counted down once a second from the stored
 * last-battle time. At zero, or after the ad button, it opens the battle-ready popup; the wait
 * button closes it and reopens the main buttons.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using System.Collections;
using I2.Loc;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;


public class BattleStartedPopupMediator : EventMediator, IPopupView
{

    [Inject]
    public BattleStartedPopupView view { get; set; }

    [Inject]
    public IPopupController popupController { get; set; }

    [Inject]
    public IPlayerData playerData { get; set; }

    [Inject]
    public AlleyDateTime dateTime { get; set; }

    /// <summary>
    /// Remaining cooldown, set in Open and lowered by one second per CountDown tick.
    /// </summary>
    System.TimeSpan _countDownTime;

    public override void OnRegister()
    {
        popupController.PopupDict.Add(GamePopup.BattleStarted, this);
        gameObject.SetActive(false);
        view.btnWait.OnClick += Wait;
        view.btnViewAds.OnClick += WatchAd;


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
        // Remaining time is the cooldown minus the seconds since lastTimeBattle: with a 300 s
        // cooldown and 120 s elapsed, 180 s remain; it goes negative once the cooldown has passed.
        _countDownTime = System.TimeSpan.FromSeconds(ZombieGameConstant.BattleCountDown - System.TimeSpan.FromTicks(dateTime.Now().Ticks - playerData.Detail.lastTimeBattle).TotalSeconds);
        StartCoroutine("CountDown");

    }

    public void Wait()
    {
        popupController.CloseCurrentPopup(true);
        ServiceLocator.Get<ButtonController>().OpenAllButton(true);
    }

    private void OpenBattleReadyPopup()
    {
        popupController.Open(GamePopup.BattleReady);
    }

    private void WatchAd()
    {
        // Moving the last battle back by one full cooldown makes any later Open compute zero or
        // less time remaining.
        playerData.Detail.lastTimeBattle -= System.TimeSpan.FromSeconds(ZombieGameConstant.BattleCountDown).Ticks;
        OpenBattleReadyPopup();
    }

    IEnumerator CountDown()
    {
        view.lbTimeLeft.text = string.Format(ScriptLocalization.Get("TID_RADIOACTIVE_5"), ZombieMath.TimeSpanToString(_countDownTime));
        // The loop stops below one second, so a 0.4 s remainder is dropped before the ready popup
        // opens; a start value that is already negative goes straight there.
        while (_countDownTime.TotalSeconds >= 1)
        {
            yield return new WaitForRealSeconds(1);
            Debug.Log(_countDownTime.TotalSeconds);
            _countDownTime = System.TimeSpan.FromSeconds(_countDownTime.TotalSeconds - 1);
            view.lbTimeLeft.text = string.Format(ScriptLocalization.Get("TID_RADIOACTIVE_5"), ZombieMath.TimeSpanToString(_countDownTime));

        }
        OpenBattleReadyPopup();

    }

    public GamePopup Name
    {
        get
        {
            return GamePopup.BattleStarted;
        }
    }

    #endregion
}
