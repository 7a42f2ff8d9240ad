/*
 * Empty view that lets the reward popup mediator be injected and bound.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class BattleRewardPopupView : View
{

}
