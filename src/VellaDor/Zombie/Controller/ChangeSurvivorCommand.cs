using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Adds the amount (negative to spend) to the player's survivors. Survivors are a profit bonus,
	/// so the bonus and every room's revenue are computed again.
	/// </summary>
	public class ChangeSurvivorCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public BigDouble value { get; set; }

		public override void Execute ()
		{
			playerData.Detail.survivor += value;
			if (value > 0) {
				playerData.OtherInfo.TotalSurvivorSinceGameStarted += value.numerator * System.Math.Pow (10, value.exponent);
			}
			playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus (playerData);
			ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
			dispatcher.Dispatch (GameEvent.UpdateSurvivor);
		}
	}
}
