/*
 * Adds one cycle's revenue to the room's accumulated, uncollected gas and shows the new total on
 * the room, formatted to 2 places.
 */
using strange.extensions.command.impl;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
    public class RoomRevenueCountdownFinishedCommand : Command
    {
        [Inject]
        public RoomMediator roomMediator { set; get; }

        [Inject]
        public IRoomData model { set; get; }

        public override void Execute()
        {
            model.CurrentRoomRevenue += model.RoomRevenue;
            roomMediator.view.SetGasProduction(ZombieMath.ConvertToWackyString(model.CurrentRoomRevenue, 2));

        }
    }
}
