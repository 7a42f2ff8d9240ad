/*
 * Fast-forwards production of every unlocked room by the injected number of hours, converted to
 * seconds. A room without auto-collect fills at most one load: once the elapsed time reaches the
 * full loading time, its revenue is set to one RoomRevenue and the timer to full. An auto-collect
 * room adds RoomRevenue once per completed cycle and keeps the remainder as its timer. For
 * example, with a 600-second load, 100 seconds already elapsed and 1 hour passed, 3700 seconds
 * give 6 cycles and a 100-second remainder.
 */
using VellaDor.Big;
using VellaDor.Zombie.Model;
using strange.extensions.command.impl;
using System;

namespace VellaDor.Zombie.Controller {
    public class PassingTimeCommand : Command {
        public PassingTimeCommand() {
        }
        [Inject]
        public int passingTime { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModelCollection { get; set; }

        public override void Execute() {
            var restTime = passingTime * 3600;
            for (int i = 0; i < roomViewModelCollection.Count; i++) {
                // Locked rooms are left untouched.
                if (!roomViewModelCollection[i].model.IsUnlocked) {
                    continue;
                }
                RoomViewModel model = roomViewModelCollection[i];
                double restLoadingTimeLessThirtyMinutes = restTime + model.model.CurrentLoadingTime;

                if (!model.model.AutoCollectProduction) {

                    if (restLoadingTimeLessThirtyMinutes >= model.model.TotalLoadingTime) {
                        // Set rather than added, so a room that does not auto-collect holds one
                        // load of revenue however long it waited.
                        model.model.CurrentRoomRevenue = model.model.RoomRevenue;
                        model.model.CurrentLoadingTime = model.model.TotalLoadingTime;
                        model.view.SetGasProduction(ZombieMath.ConvertToWackyString(model.model.CurrentRoomRevenue, 2));
                    } else {
                        model.model.CurrentLoadingTime = restLoadingTimeLessThirtyMinutes;
                    }
                } else {

                    // Floor counts only completed cycles. The remainder carries over below as
                    // partial loading time.
                    model.model.CurrentRoomRevenue += model.model.RoomRevenue * (BigDouble)Math.Floor(restLoadingTimeLessThirtyMinutes / model.model.TotalLoadingTime);

                    model.model.CurrentLoadingTime = restLoadingTimeLessThirtyMinutes % model.model.TotalLoadingTime;

                    model.view.SetGasProduction(ZombieMath.ConvertToWackyString(model.model.CurrentRoomRevenue, 2));
                }
            }
        }
    }
}
