/*
 * Registers the battle reward popup with the popup controller under BattleReward and keeps it
 * hidden until it is opened. Opening shows it with the shared open animation and, two seconds
 * later, asks the controller to open the bonus gift popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.UI;

public class BattleRewardPopupMediator : EventMediator, IPopupView
{
    [Inject]
    public BattleRewardPopupView view { get; set; }

    [Inject]
    public IPopupController popupController { get; set; }
    

    public override void OnRegister()
    {
        popupController.PopupDict.Add(GamePopup.BattleReward, this);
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
        // Started by name so the two-second wait runs as a Unity coroutine on this object;
        // WaitForSeconds counts scaled game time.
        StartCoroutine("OpenBonusGift");
    }

    IEnumerator OpenBonusGift()
    {
        yield return new WaitForSeconds(2);
        popupController.Open(GamePopup.BattleBonusGift);
    }

    public GamePopup Name
    {
        get
        {
            return GamePopup.BattleReward;
        }
    }

    #endregion
}
