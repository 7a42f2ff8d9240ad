using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Adds the amount (negative to spend) to the player's diamonds; what is spent is added to
	/// TotalDiamondsSpent.
	/// </summary>
	public class ChangeDiamondCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public BigDouble value { get; set; }

		public override void Execute ()
		{
			playerData.Detail.diamond += value;
			if (value < 0) {
				playerData.OtherInfo.TotalDiamondsSpent += -value;
			}
			dispatcher.Dispatch (GameEvent.UpdateDiamond);
		}
	}
}
