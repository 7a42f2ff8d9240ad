/*
 * Gives a random chance of a toolbox bonus after the tutorial is done. The injected rate is a
 * percentage, and a successful roll dispatches a toolbox-change signal with 1 and then a
 * GetOneToolBox event that carries the name and rate.
 */
using strange.extensions.command.impl;
using VellaDor.Utils;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using UnityEngine;
using System;

public class ToolboxBonusCommand : Command
{
    [Inject(ContextKeys.CONTEXT_DISPATCHER)]
    public IEventDispatcher dispatcher { set; get; }

    [Inject]
    public IPlayerData playerModel { set; get; }

    // Name
    [Inject]
    public string text { set; get; }

    // % ti le trung toolbox
    [Inject]
    public float rate { set; get; }

    public override void Execute()
    {
        // Rolls are skipped until the tutorial is done, so no toolbox can be won during it.
        if (ServiceLocator.Get<TutorialController>().IsDone == false)
        {
            return;
        }

        GetOneToolBox toolbox = new GetOneToolBox();

        toolbox.name = text;

        toolbox.rate = rate;

        float progress = toolbox.rate;

        float hit = UnityEngine.Random.value;

        // Random.value falls in [0, 1], so the percentage is divided by 100 first. For example, a
        // rate of 0.05 gives a threshold of 0.0005, or 1 roll in 2000, and a rate of 50 gives 0.5,
        // or about half of rolls.
        if (hit <= progress * 1.0f / 100)
        {
            // The toolbox-change signal goes out before the event, so it is handled before any
            // listener of GetOneToolBox.
            ServiceLocator.Get<SignalManager>().changeToolboxSignal.Dispatch(1);

            dispatcher.Dispatch(GameEvent.GetOneToolBox, toolbox);
        }
    }
}
