using strange.extensions.command.impl;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Pays a room's stored revenue into the player's gas. A room that does not collect by itself
	/// starts its next cycle from zero.
	/// </summary>
	public class CollectGasCommand : Command
	{
		[Inject]
		public RoomMediator roomMediator { get; set; }

		[Inject]
		public IRoomData model { get; set; }

		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }

		public override void Execute ()
		{
			if (model.CurrentRoomRevenue <= 0) {
				return;
			}
			var revenue = model.CurrentRoomRevenue;
			model.CurrentRoomRevenue = 0;
			if (!model.AutoCollectProduction) {
				model.CurrentLoadingTime = 0;
			}
			changeGasSignal.Dispatch (revenue, true);
		}
	}
}
