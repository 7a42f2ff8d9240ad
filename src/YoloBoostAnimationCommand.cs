/*
 * A command that re-sends its injected float speed on the context dispatcher as a YoloBoost event
 * when executed.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;

	public class YoloBoostAnimationCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public float speed{get;set;}

		public override void Execute()
		{
			dispatcher.Dispatch(GameEvent.YoloBoost,speed);
		}
	}
