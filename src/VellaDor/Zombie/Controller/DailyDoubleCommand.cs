using strange.extensions.command.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Doubles the revenue stored in every unlocked room, once a day.
	/// </summary>
	public class DailyDoubleCommand : Command
	{
		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		public override void Execute ()
		{
			foreach (var room in roomViewModels) {
				if (!room.model.IsUnlocked) {
					continue;
				}
				room.model.CurrentRoomRevenue *= 2;
				if (room.view != null) {
					room.view.SetGasProduction (ZombieMath.ConvertToWackyString (room.model.CurrentRoomRevenue, 2));
				}
			}
			// The day the welcome-back popup's offer reads; the daily reward keeps its own day.
			playerData.OtherInfo.LastTimeUseDailyDouble = AlleyDateTime.NowTicks ();
			playerData.OtherInfo.TotalDailyDoubleUsed++;
		}
	}
}
