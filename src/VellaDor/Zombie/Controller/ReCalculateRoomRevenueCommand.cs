/*
 * Recomputes one injected room's revenue from the injected player data by handing both to
 * ZombieMath.ReCalculatedRoomRevenue.
 */
using VellaDor.Utils;
using strange.extensions.command.impl;

namespace VellaDor.Zombie.Controller
{
    public class ReCalculateRoomRevenueCommand : Command
    {

        [Inject]
		public IRoomData roomModel { get; set; }

        [Inject]
        public IPlayerData playerModel { get; set; }

        public override void Execute()
        {
            ZombieMath.ReCalculatedRoomRevenue(roomModel, playerModel);
        }
    }
}
