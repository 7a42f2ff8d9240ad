using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Adds the amount (negative to spend) to the player's gas. Only earnings count toward the
	/// lifetime, since-reset and session totals, and toward coffee time's total while it runs.
	/// </summary>
	public class ChangeGasCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public BigDouble value { get; set; }

		[Inject]
		public bool playEffect { get; set; }

		public override void Execute ()
		{
			playerData.Detail.gas += value;
			if (value > 0) {
				playerData.Detail.totalGasSinceLastTimeReset += value;
				playerData.Detail.totalLifeTimeGas += value;
				playerData.Detail.sessionGasEarning += value;
				if (playerData.Bonus.IsCoffeeTimeActivated) {
					playerData.Bonus.CoffeeTimeGasProduced += value;
				}
			}
			dispatcher.Dispatch (GameEvent.UpdateGas, playEffect);
		}
	}
}
