/*
 * Opens every chest the player has pending, one after another. Execute builds a list from the
 * not-opened counters, ordered common, then rare, then legendary, and starts a coroutine on the
 * routine runner. The coroutine waits waitTime, then for each chest waits until the global state
 * leaves OpenChest and a further 0.33 seconds. It dispatches OpenChestSignal with isAfterBattle
 * false and decrements the matching counter.
 */
using VellaDor.Zombie.Model;
using strange.extensions.command.impl;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Zombie.Common;
using Debugger = VellaDor.Utils.Debugger.Debugger;

namespace VellaDor.Zombie.Controller {
    public class OpenMultiChestsCommand : Command{
        public OpenMultiChestsCommand() {
        }

        [Inject]
        public OpenChestSignal openchestSignal{ get; set; }
     
        [Inject]
        public float waitTime { get; set; }
        [Inject]
        public IRoutineRunner routineRunner { get; set; }
        [Inject]
        public IGlobalGameState gameState { get; set; }
        [Inject]
        public IPlayerData playerData { get; set; }

        public List<ChestType> listChest { get; set; }

        public override void Execute() {
            // Creating the iterator runs none of its body, so listChest is set before OpenChests
            // first reads it.
            var ie = OpenChests();

            listChest = GetListChest();
            routineRunner.StartCoroutine(ie);
        }

        List<ChestType> GetListChest() {
            List<ChestType> result = new List<ChestType>();

            for (int i = 0; i < playerData.OtherInfo.totalNormalChestNotOpened; i++) {
                result.Add(ChestType.Common);
            }

            for (int i = 0; i < playerData.OtherInfo.totalRareChestNotOpened; i++) {
                result.Add(ChestType.Rare);
            }

            for (int i = 0; i < playerData.OtherInfo.totalLegendaryChestNotOpened; i++) {
                result.Add(ChestType.Legendary);
            }

            return result;
        }

        IEnumerator OpenChests() {
            // With no pending chests, the initial wait is skipped too.
            if (listChest.Count == 0) {
                yield break;
            }
            yield return new WaitForSeconds(waitTime);
            for (int i = 0; i < listChest.Count; i++) {
                // Holds the next chest back while a chest is being shown, so openings do not
                // overlap.
                while (gameState.currentState == GameState.OpenChest) {
                    yield return null;
                }
                yield return new WaitForSeconds(0.33f);
                openchestSignal.Dispatch( listChest[i],false);

                // Each counter drops only after its chest is dispatched. If the coroutine stops
                // midway, the unopened chests stay counted.
                switch (listChest[i]) {
                    case ChestType.Common:
                        playerData.OtherInfo.totalNormalChestNotOpened -= 1;
                        break;
                    case ChestType.Rare:
                        playerData.OtherInfo.totalRareChestNotOpened -= 1;
                        break;
                    case ChestType.Legendary:
                        playerData.OtherInfo.totalLegendaryChestNotOpened -= 1;
                        break;
                }
            }
        }
    }
}
