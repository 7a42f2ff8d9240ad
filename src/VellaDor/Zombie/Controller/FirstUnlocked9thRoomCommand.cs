using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// The ninth floor opens the blueprint floors: the player gets a first toolbox to open.
	/// </summary>
	public class FirstUnlocked9thRoomCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }

		public override void Execute ()
		{
			changeToolboxSignal.Dispatch (1);
			dispatcher.Dispatch (GameEvent.FirstTimeGetToolBox);
		}
	}
}
