/*
 * Restarts the player's progress for a moving-on. Execute banks the survivors the player can
 * collect and clears unlocked rooms, gas totals, bought items, bonuses and weapon and ability
 * state. It then resets every room that has a view and drains the gas balance. The command retains
 * itself and hands off to the WaitToFinishMovingOn coroutine. That coroutine waits at least four
 * seconds and until the next parallax house has scrolled to x 11.5. It then sets the global state
 * to Normal, dispatches ChangeGameState and MovingOnFinished, and releases the command. Retain and
 * Release must stay paired, or the command is never marked finished.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Model;
using strange.extensions.command.impl;
using System.Collections;
using VellaDor.Big;
using VellaDor.Utils.Debugger;
using VellaDor.Zombie.Battle.IAPShopSystem;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.ManagerView;
using VellaDor.Zombie.UI;
using strange.extensions.context.api;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller {
    public class MovingOnStartCommand : Command{
        public MovingOnStartCommand() {
        }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
        [Inject]
        public IRoutineRunner routineRunner { get; set; }
        [Inject]
        public IPlayerData playerModel { get; set; }
        [Inject]
        public RoomViewModelCollection roomViewModelList { get; set; }
        [Inject]
        public ChangeGasSignal changeGasSignal { get; set; }
        [Inject]
        public AlleyDateTime alleyDateTime { get; set; }
        [Inject]
        public ChangeSurvivorSignal changeSurvivorSignal { get; set; }
        [Inject]
        public IGlobalGameState gameGlobalState { get; set; }
        [Inject]
        public IWeaponAndAbilityCollection weaponAndAbilityCollection { get; set; }

        public override void Execute() {
            // Keeps the command from counting as finished when Execute returns. Release is called
            // only at the end of the coroutine.
            Retain();
            playerModel.Detail.isMovingOnUnlocked = false;
            playerModel.Detail.lastTimeUsedMovingOn = alleyDateTime.Now().Ticks;
            playerModel.Bonus.SetToDefatulValueAfterMovingOn();
            playerModel.Detail.boughtItemIDCollection = new System.Collections.Generic.List<int>();
            // Computed before any survivor or unlock field is reset, so the gain reflects the
            // progress being given up.
            var totalSurvivorCanBeCollected = ZombieMath.NumberOfSurvivorCanBeCollected(playerModel);
            playerModel.Detail.previousSurvivorFromLastTimeRestart += totalSurvivorCanBeCollected;
            // The snapshot is taken before the survivor signal is dispatched, so it holds the
            // count from before this gain.
            playerModel.Detail.previousSurvivor = playerModel.Detail.survivor;
            changeSurvivorSignal.Dispatch(totalSurvivorCanBeCollected);
            // Counts the gain up on the car and writes "previous + gain = current" on the
            // finished popup.
            ServiceLocator.Get<RestartMovingOnElementView>().DoIncreaseSurvivorNumberIE(totalSurvivorCanBeCollected);

            playerModel.Detail.totalGasSinceLastTimeReset = 0;
            playerModel.Detail.totalRoomUnderTenUnlocked = 0;
            playerModel.Detail.roomIDUlockedCollection.Clear();
            playerModel.OtherInfo.IsUnlocked9thRoom = false;

            ServiceLocator.Get<SignalManager>().IsUsedMovingOnInThisSession = true;
            // Recomputed after the survivor signal and the unlock resets above, so it reads the
            // model in its post-reset state.
            playerModel.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus(playerModel);
            weaponAndAbilityCollection.ResetAll();
            
            // Rooms whose view is null are skipped entirely, so their models are not reset either.
            for (int i = 0; i < roomViewModelList.Count; i++) {
                if (roomViewModelList[i].view == null) {
                    continue;
                }
                // Stops the room's running coroutines before its model is reset, so no pending
                // routine writes stale values back.
                roomViewModelList[i].view.StopAllCoroutines();
                roomViewModelList[i].model.SetToDefaultValue();
                // The current names are saved as the last names before both are overwritten with
                // "Empty". This order matters: swapping it would save "Empty".
                roomViewModelList[i].model.LastWeaponName = roomViewModelList[i].model.WeaponName;
                roomViewModelList[i].model.LastAbilityName = roomViewModelList[i].model.AbilityName;
                roomViewModelList[i].model.WeaponName = "Empty";
                roomViewModelList[i].model.AbilityName = "Empty";
                // Computed after SetToDefaultValue, so the price reflects the reset room.
                roomViewModelList[i].model.NextUpgradePrice = ZombieMath.RoomNextLevelUpgradePrice(roomViewModelList[i].model);
                roomViewModelList[i].view.HideAllState();
                if (roomViewModelList[i].view.normalUI.bluePrintView != null) {
                    GameObject.Destroy(roomViewModelList[i].view.normalUI.bluePrintView.gameObject);
                }

            }

            playerModel.OtherInfo.LifeTimeMovingOnFinished++;
            
            // Dispatches the negated current balance, so the change brings gas to zero.
            changeGasSignal.Dispatch(-playerModel.Detail.gas,true);
            routineRunner.StartCoroutine(WaitToFinishMovingOn());
        }

        IEnumerator WaitToFinishMovingOn() {
            yield return new WaitForRealSeconds(4);

            var nextHouse = ServiceLocator.Get<SpecialParalaxBehaviour>().NextHouse;

            // Polls once per frame. If the house never reaches x 11.5, the state change and
            // Release never run.
            while (nextHouse.transform.localPosition.x < 11.5f) {

                yield return null;
            }

            gameGlobalState.currentState = GameState.Normal;
            dispatcher.Dispatch(Common.GameEvent.ChangeGameState,gameGlobalState.currentState);
            dispatcher.Dispatch(Common.GameEvent.MovingOnFinished);
            Release();
        }
    }
}
