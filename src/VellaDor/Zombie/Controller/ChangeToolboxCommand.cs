/*
 * Adds the injected amount, negative to spend, to the player's toolbox count, then dispatches
 * UpdateToolbox.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	public class ChangeToolboxCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public int value { get; set; }

		public override void Execute ()
		{
			// The count changes before the event goes out, so listeners read the new total.
			playerData.Detail.toolbox += value;
			dispatcher.Dispatch (GameEvent.UpdateToolbox);
		}
	}
}
