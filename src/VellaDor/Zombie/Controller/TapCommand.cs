/*
 * Handles a tap on a room. Taps are rate-limited through static counters shared by every tap, and
 * each accepted tap increments three tap counters. When tapping is unlocked it also rolls the
 * toolbox chance and computes the per-tap gas, applying the coffee-time multiplier. Positive gas
 * spawns a floating effect at the touch point, adds the gas and plays the tap sound. Otherwise an
 * error sound plays.
 */
using strange.extensions.command.impl;
using VellaDor.Big;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Model;
using UnityEngine;
using VellaDor.Utils;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using I2.Loc;

namespace VellaDor.Zombie.Controller
{
    public class TapCommand : Command
    {
        [Inject]
        public RoomMediator view { set; get; }

        [Inject]
        public IRoomData roomModel { set; get; }

        [Inject]
        public IPlayerData playerModel { set; get; }

        [Inject]
        public ChangeGasSignal changeGasSignal { set; get; }

        [Inject]
        public IGlobalGameConfig globalGameConfig { set; get; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { set; get; }

        [Inject]
        public ToolboxBonusSignal toolBoxBonusSignal { set; get; }

        /// <summary>
        /// Static, so the limit counts taps across all rooms and all instances of this command, not
        /// per room.
        /// </summary>
        static int numOfTap;
        static float time;

        public override void Execute()
        {
            // check so lan touch trong 1s
            if (Time.time - time > 1.0f)
            {
                // A tap more than 1 second after the window start opens a new window. Because time
                // starts at 0, taps in the first second of play fall into the initial window.
                time = Time.time;
                numOfTap = 1;
            }
            else
            {
                // The window is fixed from its first tap, not sliding. With taps 0.1 s apart, the
                // 11th tap inside the same second returns before any counter changes.
                if (numOfTap < 10)
                    numOfTap++;
                else
                    return;
            }

            // These counters count every accepted tap, even when tapping is not yet unlocked and
            // no gas is produced.
            ++playerModel.Detail.noOfTap;
            ++playerModel.Tap.TotalTapSinceGameStart;
            ++playerModel.OtherInfo.LifeTimeTap;

            if (playerModel.Tap.Level != 0)
            {
                // A rate of 0.05 percent gives a toolbox on about 1 tap in 2000.
                toolBoxBonusSignal.Dispatch(ScriptLocalization.Get("TID_TOOLBOXRW_2"), 0.05f);
                var productionGas = ZombieMath.PerTapProductionBonus(roomModel, playerModel);

                if (playerModel.Bonus.IsCoffeeTimeActivated)
                {
                    productionGas *= (BigDouble)ZombieGameConstant.CoffeTimeProfitBonus;
                }

                if (productionGas > (BigDouble)0)
                {
                    GameObject effect = ObjectPool.Spawn(ResourceConfig.GasEffect);
                    // The effect appears at the touch point in world space, shifted 3 units up and
                    // 10 units along world z. It is then parented to the room.
                    effect.transform.position = Camera.main.ScreenToWorldPoint(view.view.roomUI.Touch.position) + new Vector3(0, 3f, 10f);
                    effect.transform.SetParent(view.transform);

                    GasEffect gasEffect = effect.GetComponent<GasEffect>();
                    gasEffect.SetIcon(IconName.Gas);
                    gasEffect.SetText(ZombieMath.ConvertToWackyString(productionGas, 2));
                    gasEffect.StartAnimate();

                    // Positive gas is added; the level-up and unlock commands pass a negative
                    // amount to this signal.
                    changeGasSignal.Dispatch(productionGas, true);

                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.TAPROOM, false, 0.45f);
                }
                else
                {
                    ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ERRORCLICK, false, 0.45f);
                }
            }
            else
            {
                ServiceLocator.Get<ISoundEngine>().PlaySFX(SoundFxName.ERRORCLICK, false, 0.45f);
            }
        }
    }
}
