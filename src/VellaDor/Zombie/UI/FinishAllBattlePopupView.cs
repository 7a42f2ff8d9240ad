/*
 * Empty view that gives the finish-all-battle mediator an injectable binding.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using I2.Loc;

namespace VellaDor.Zombie.UI
{
    public class FinishAllBattlePopupView : View
    {

    }
}
