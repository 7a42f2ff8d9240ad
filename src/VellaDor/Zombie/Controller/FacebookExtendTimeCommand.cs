/*
 * Lengthens the Facebook friends' bonus timer, which is counted in seconds, then dispatches
 * FacebookExtendTimeFinished.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// A watched video extends the friends' bonus by FacebookExtendTimeHours.
	/// </summary>
	public class FacebookExtendTimeCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void Execute ()
		{
			// The hours become seconds: with 2 hours, for example, 7200 is added to
			// FacebookTimeRemain.
			playerData.Bonus.FacebookTimeRemain += ZombieGameConstant.FacebookExtendTimeHours * 3600;
			dispatcher.Dispatch (GameEvent.FacebookExtendTimeFinished);
		}
	}
}
