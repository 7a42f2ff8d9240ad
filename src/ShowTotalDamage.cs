/*
 * When a battle ends, writes one line per weapon to a TMP text, giving its room ID and total
 * damage. AddOnce in Start means only the first battle-end signal after Start is handled.
 */
using System;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Model;
using com.google.sheets4unity;
using TMPro;
using UnityEngine;

public class ShowTotalDamage : MonoBehaviour
{
    public TMP_Text totalDamage;

        
    void Start()
    {
        ServiceLocator.Get<BattleSignalManager>().battleEndSignal.AddOnce(OnBattleEnd);
    }

    private void OnBattleEnd(bool win)
    {
        totalDamage.text = string.Empty;
        totalDamage.gameObject.gameObject.SetActive(true);

        List<BaseWeaponEntity> weaponBatteries = ServiceLocator.Get<IBattleController>().WeaponCollection;

        Debug.Log("Weapon Number : " + weaponBatteries.Count);
        
        for (int i = 0; i < weaponBatteries.Count; i++)
        {
            // The "####" format prints a zero total as an empty string and rounds any fraction to
            // a whole number.
            totalDamage.text += "Room " + weaponBatteries[i].RoomID + ": " +weaponBatteries[i].TotalDamage.ToString("####") + "\n\n";
        }
    }
}
