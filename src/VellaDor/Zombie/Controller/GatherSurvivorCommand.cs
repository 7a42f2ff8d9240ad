using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Starts gathering the survivors; the listeners of GatherSurvivor do the gathering.
	/// </summary>
	public class GatherSurvivorCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public override void Execute ()
		{
			dispatcher.Dispatch (GameEvent.GatherSurvivor);
		}
	}
}
