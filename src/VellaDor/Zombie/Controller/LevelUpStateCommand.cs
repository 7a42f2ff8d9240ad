/*
 * Command that only raises RoomUILevelUpState on the shared context dispatcher, passing no data,
 * so all the work happens in listeners for that event.
 */
using strange.extensions.command.impl;
using VellaDor.Zombie.Common;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
	public class LevelUpStateCommand : Command
	{
		public LevelUpStateCommand ()
		{			
		}

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		public override void Execute ()
		{
			dispatcher.Dispatch (GameEvent.RoomUILevelUpState);
		}
	}
}
