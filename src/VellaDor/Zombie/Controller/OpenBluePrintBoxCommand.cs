/*
 * Opens the player's toolboxes, each of which draws one blueprint part. With no toolboxes it does
 * nothing. With fewer than 10 it opens a single box, and that open drives the popup, mediator and
 * events right away. With 10 or more it opens every box in a loop. Duplicate rewards are added
 * into the total fields, and one summary popup and one gas change follow the loop. Each open first
 * picks a room with a cumulative drop-rate table, then a part with that room's cumulative part
 * table. A new part is recorded on the room; a duplicate pays gas plus 2 diamonds. After either
 * path, an achievement unlocks if the last room can be built.
 */
using VellaDor.Big;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.UI;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using Debugger = VellaDor.Utils.Debugger.Debugger;

namespace VellaDor.Zombie.Controller {
    public class OpenBluePrintBoxCommand : Command{
        /// <summary>
        /// Gas from duplicate parts, summed across OpenAll calls. Execute resets it, and only the
        /// open-all path adds to it.
        /// </summary>
        private BigDouble totalGasBonus;
        /// <summary>
        /// Diamonds from duplicates in the open-all path, at 2 per duplicate. It is shown in the
        /// summary; the diamonds themselves are already added in OpenAll.
        /// </summary>
        private int totalDiamondBonus;
        /// <summary>
        /// Count of new, non-duplicate parts found during the open-all path.
        /// </summary>
        private int totalPart;
        /// <summary>
        /// Room ID of the last part drawn in the open-all path, duplicate or not. It is passed to
        /// OpenAllBlueBox.
        /// </summary>
        private int lastRoomID;

        public OpenBluePrintBoxCommand() {
        }

        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }
        [Inject]
        public IGlobalGameConfig gameConfig { get; set; }
        [Inject]
        public RoomViewModelCollection roomViewCollection { get; set; }
        [Inject]
        public IPlayerData playerData { get; set; }
        [Inject]
        public ChangeGasSignal changeGasSignal { get; set; }
        [Inject]
        public ChangeDiamondSignal changeDiamondSignal { get; set; }
        [Inject(SocialServiceProvider.GooglePlay)]
        public IGamePlaySocialService gamePlaySocialService { get; set; }

        public override void Execute() {
            // With zero toolboxes nothing is consumed and the achievement check is skipped.
            if (playerData.Detail.toolbox == 0) {
                return;
            }
            totalPart = 0;
            totalDiamondBonus = 0;
            totalGasBonus = 0;

            if (playerData.Detail.toolbox < 10) {
                OpenOneByOne();
            } else {
                // j captures the count before the loop because each OpenAll call decrements
                // toolbox. For example, 12 boxes gives 12 opens and leaves toolbox at 0.
                for (int i = 0, j = playerData.Detail.toolbox; i < j; i++) {
                    OpenAll();
                }
                // The summary and the single gas dispatch happen once, after all opens, rather
                // than once per box.
                ServiceLocator.Get<ToolBoxPopupMediator>().view.congratsObject.InitDuplicatedPart(totalDiamondBonus, ZombieMath.ConvertToWackyString(totalGasBonus, 2), totalPart);
                ServiceLocator.Get<SignalManager>().changeGasSignal.Dispatch(totalGasBonus, false);
                ServiceLocator.Get<OpenBlueBoxMediator>().OpenAllBlueBox(lastRoomID, totalGasBonus, totalDiamondBonus, totalPart);
            }


            // Checks only the last room in the collection. The achievement unlocks once that
            // room's blueprint set enables building.
            if (roomViewCollection[roomViewCollection.Count - 1].model.IsAbleToBuildWithBluePrint) {
                gamePlaySocialService.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
            }
        }

        void OpenOneByOne() {
            playerData.Detail.toolbox -= 1;
            playerData.OtherInfo.TotalBlueBoxOpened++;
            // r walks the room drop table. Index r maps to room ID r + 1.
            int r = 0, c = playerData.Detail.totalRoomIDUnlocked - 1;
            var ratio = UnityEngine.Random.value;
            // By default the last row of the drop-rate table applies. With 9 to 14 rooms unlocked,
            // row (unlocked - 9) applies if it exists. For example, 11 unlocked selects row 2.
            var dropRateValue = gameConfig.BluePrintDropRate.dropRate[gameConfig.BluePrintDropRate.dropRate.Count - 1];

            if (playerData.Detail.totalRoomIDUnlocked >= 9 && playerData.Detail.totalRoomIDUnlocked < 15) {
                c = playerData.Detail.totalRoomIDUnlocked;
                if (playerData.Detail.totalRoomIDUnlocked - 9 < gameConfig.BluePrintDropRate.dropRate.Count) {
                    dropRateValue = gameConfig.BluePrintDropRate.dropRate[playerData.Detail.totalRoomIDUnlocked - 9];
                }
            }


            var cummulative = 0f;
            var isDuplicate = false;
            // The row holds rising cumulative thresholds. Room r wins when ratio falls in
            // [previous threshold, row[r]) and r does not exceed totalRoomIDUnlocked. For example,
            // with row [0.5, 0.8, 1.0] and ratio 0.6, r=0 fails, the cumulative becomes 0.5, and
            // r=1 wins, giving room ID 2. If the matching interval belongs to a room past that
            // limit, later intervals cannot match either. The box is then consumed with no part
            // awarded.
            while (r < dropRateValue.Count) {
                if (ratio < dropRateValue[r] && ratio >= cummulative && r <= playerData.Detail.totalRoomIDUnlocked) {
                    // A fresh roll picks the part within the chosen room, using the same interval
                    // test on that room's cumulative part rates.
                    ratio = UnityEngine.Random.value;
                    cummulative = 0;
                    for (int p = 0; p < gameConfig.BluePrint.Config[r].PartDropRateCummulative.Count; p++) {
                        if (ratio < gameConfig.BluePrint.Config[r].PartDropRateCummulative[p] && ratio >= cummulative) {
                            // Looks up the room view by ID r + 1. The part number stored is p + 1.
                            var roomView = roomViewCollection.Find(e => e.model.Info.ID == r+1);

                            if (!roomView.model.BluePrint.Data.Contains(p+1)) {
                                roomView.model.BluePrint.Data.Add(p+1);

                                // Building is enabled only for room ID 10 and above, once the
                                // room's blueprint total reaches its unlock requirement. It is set
                                // once and never turned off here.
                                if (!roomView.model.IsAbleToBuildWithBluePrint && roomView.model.BluePrint.TotalBluePrint >= roomView.model.UnlockCondition.BlueprintNumber && roomView.model.Info.ID >= 10) {
                                    roomView.model.IsAbleToBuildWithBluePrint = true;
                                }

                                if (roomView.view != null) {
                                    roomView.view.getOneBluePrintSignal.Dispatch(p + 1);
                                }
                                ServiceLocator.Get<ToolBoxPopupMediator>().OpenPart(p + 1, roomView.model);
                                dispatcher.Dispatch(Common.GameEvent.OpenBluePrintBox, roomView.model.Info.ID);

                            } else {
                                isDuplicate = true;

                                // The duplicate bonus is computed from the whole room collection,
                                // not from the drawn room alone.
                                var duplicatedBluePrintBonus = ZombieMath.DuplicatedBluePrintPartGasBonus(roomViewCollection);

                                ServiceLocator.Get<SignalManager>().changeGasSignal.Dispatch(duplicatedBluePrintBonus, false);

                                // Diamonds are added straight to the model rather than through the
                                // diamond signal.
                                playerData.Detail.diamond += 2;
                                ServiceLocator.Get<ToolBoxPopupMediator>().view.congratsObject.InitDuplicatedPart(2, ZombieMath.ConvertToWackyString(duplicatedBluePrintBonus, 2),0);
                            }

                            ServiceLocator.Get<ToolBoxPopupMediator>().isDuplicate = isDuplicate;
                            ServiceLocator.Get<OpenBlueBoxMediator>().OpenOneBlueBox(p+1,r+1, isDuplicate);
                            // Stops after one part, so each box yields at most one part.
                            return;
                        }
                        cummulative = gameConfig.BluePrint.Config[r].PartDropRateCummulative[p];

                    }

                    // The room matched but the part roll fell beyond the last cumulative part
                    // rate. The box is then spent with no part.
                    break;
                }
                cummulative = dropRateValue[r];
                r++;
            }

        }

        /// <summary>
        /// Uses the same room and part draw as OpenOneByOne, but per box it shows only newly found
        /// parts. Duplicate gas and diamonds are added into the total fields so that Execute can
        /// report them once.
        /// </summary>
        void OpenAll() {
			Debugger.Log.Invoke("open");
            playerData.Detail.toolbox -= 1;
            playerData.OtherInfo.TotalBlueBoxOpened++;
            int r = 0, c = playerData.Detail.totalRoomIDUnlocked - 1;
            var ratio = UnityEngine.Random.value;

            var dropRateValue = gameConfig.BluePrintDropRate.dropRate[gameConfig.BluePrintDropRate.dropRate.Count - 1];

            if (playerData.Detail.totalRoomIDUnlocked >= 9 && playerData.Detail.totalRoomIDUnlocked < 15) {
                c = playerData.Detail.totalRoomIDUnlocked;
                if (playerData.Detail.totalRoomIDUnlocked - 9 < gameConfig.BluePrintDropRate.dropRate.Count) {
                    dropRateValue = gameConfig.BluePrintDropRate.dropRate[playerData.Detail.totalRoomIDUnlocked - 9];
                }
            }


            var cummulative = 0f;
            var isDuplicate = false;
            while (r < dropRateValue.Count) {
                if (ratio < dropRateValue[r] && ratio >= cummulative && r <= playerData.Detail.totalRoomIDUnlocked) {
                    ratio = UnityEngine.Random.value;
                    cummulative = 0;
                    for (int p = 0; p < gameConfig.BluePrint.Config[r].PartDropRateCummulative.Count; p++) {
                        if (ratio < gameConfig.BluePrint.Config[r].PartDropRateCummulative[p] && ratio >= cummulative) {
                            var roomView = roomViewCollection.Find(e => e.model.Info.ID == r + 1);

                            if (!roomView.model.BluePrint.Data.Contains(p + 1)) {
                                roomView.model.BluePrint.Data.Add(p + 1);

                                if (!roomView.model.IsAbleToBuildWithBluePrint && roomView.model.BluePrint.TotalBluePrint >= roomView.model.UnlockCondition.BlueprintNumber && roomView.model.Info.ID >= 10) {
                                    roomView.model.IsAbleToBuildWithBluePrint = true;
                                }

                                if (roomView.view != null) {
                                    roomView.view.getOneBluePrintSignal.Dispatch(p + 1);
                                }
                                // Only new parts are counted here. Duplicates add to the gas and
                                // diamond totals instead.
                                totalPart += 1;
                                ServiceLocator.Get<ToolBoxPopupMediator>().OpenPart(p + 1, roomView.model);

                            } else {
                                isDuplicate = true;

                                var duplicatedBluePrintBonus = ZombieMath.DuplicatedBluePrintPartGasBonus(roomViewCollection);

                                playerData.Detail.diamond += 2;
                                totalGasBonus += duplicatedBluePrintBonus;
                                totalDiamondBonus += 2;
                            }

                            ServiceLocator.Get<ToolBoxPopupMediator>().isDuplicate = isDuplicate;
                            // Overwritten on every successful draw, so after the loop it holds the
                            // room of the final part.
                            lastRoomID = r+1;
                            return;
                        }
                        cummulative = gameConfig.BluePrint.Config[r].PartDropRateCummulative[p];
                    }

                    break;
                }
                cummulative = dropRateValue[r];
                r++;
            }
        }
    }
}
