/*
 * Grants a number of lucky spins by adding them to the remaining and cumulative counts. It also
 * records the current time and restarts the offer countdown, then dispatches GetLuckySpinFinished
 * with false.
 */
using strange.extensions.command.impl;
using VellaDor.UI.Controller;
using VellaDor;
using VellaDor.Zombie.Common;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
	public class GetLuckySpinCommand :Command
	{
		public GetLuckySpinCommand ()
		{
		}

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public bool gameStarted {get; set;}

		[Inject]
		public int number{ get; set;}

		[Inject]
		public IPlayerData playerdata { get; set; }

		[Inject]
		public AlleyDateTime dateTime { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		public override void Execute ()
		{
			// Once a game has started the command does nothing: no spins are added and no event is
			// dispatched.
			if(!gameStarted)
			{
				playerdata.Detail.luckySpinRemain += number;
				playerdata.Detail.luckSpineCummutative += number;
				playerdata.Detail.lastTimeUsedLuckySpinOffer = dateTime.Now().Ticks;
				playerdata.Detail.luckySpinOfferTimeRemain = ZombieGameConstant.LuckySpinCountDown;
				dispatcher.Dispatch (GameEvent.GetLuckySpinFinished, false);
			}
		}
	}
}
