/*
 * Mediator for an achievement item view; its registration does no setup.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class RoomAchievementItemMediator : EventMediator
{
    [Inject]
    public RoomAchievementItemView view { get; set; }

    public override void OnRegister()
    {
    }


}
