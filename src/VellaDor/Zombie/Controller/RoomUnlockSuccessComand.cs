/*
 * Reacts to a finished room unlock by raising one-time progression events based on the room ID.
 * Room 9 marks the ninth room as unlocked and, on its first-ever unlock, fires the first-unlock
 * signal and event. Rooms from ID 6 raise MovingOnUnlocked once. Rooms above ID 3, once the
 * tutorial is done, lead to either the battle unlock or the shop chest tutorial.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
    public class RoomUnlockSuccessComand : Command
    {
        [Inject]
        public RoomMediator view { set;get; }

        [Inject]
        public IRoomData model { set; get; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { set; get; }

        [Inject]
        public IPlayerData playerModel { set; get; }

        [Inject]
        public FirstUnlocked9thRoomSignal firstUnlocked9thRoomSignal { set; get; }

        public override void Execute()
        {
            // IsUnlocked9thRoom makes this block run only once per player.
            // FirstTimeUnlocked9thRoom separately gates the first-unlock signal and event.
            if (model.Info.ID == 9 && !playerModel.OtherInfo.IsUnlocked9thRoom)
            {
                playerModel.OtherInfo.IsUnlocked9thRoom = true;

                Debugger.Log("Unlock Room 9 : " + playerModel.OtherInfo.FirstTimeUnlocked9thRoom);

                if (playerModel.OtherInfo.FirstTimeUnlocked9thRoom)
                {
                    playerModel.OtherInfo.FirstTimeUnlocked9thRoom = false;

                    firstUnlocked9thRoomSignal.Dispatch();
                    dispatcher.Dispatch(GameEvent.FirstUnlocked9thRoom);
                }

                dispatcher.Dispatch(GameEvent.UnLockRoom9);
            }

            if (model.Info.ID >= 6 && !playerModel.Detail.isMovingOnUnlocked)
            {
                playerModel.Detail.isMovingOnUnlocked = true;
                dispatcher.Dispatch(GameEvent.MovingOnUnlocked);
            }

            // No flag is set here, so this check repeats on every later unlock of a room above ID
            // 3.
            if (model.Info.ID > 3 && ServiceLocator.Get<TutorialController>().IsDone)
            {
                // Battle is unlocked once the first battle step has been shown or the chest
                // tutorial is past state 3. Otherwise the player is sent to the shop chest
                // tutorial.
                if (ServiceLocator.Get<SignalManager>().playerData.Tutorial.IsShowFirstTimeBattleStep || ServiceLocator.Get<SignalManager>().playerData.Tutorial.FirstTimeOpenChestState > 3)
                    dispatcher.Dispatch(GameEvent.BattleUnlocked);
                else
                {
                    dispatcher.Dispatch(GameEvent.OpenShopChestTutorial);
                }
            }
        }
    }
}
