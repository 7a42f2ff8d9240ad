/*
 * Handles a skipped or failed video ad. It returns the game to the normal state, tells the room UI
 * and state listeners, and reopens every button through the ButtonController.
 */
using strange.extensions.command.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace VellaDor.Zombie.Controller
{
	public class ViewVideoAdsSkippedCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { set; get; }

		[Inject]
		public IGlobalGameState gameState { set; get; }

		public override void Execute ()
		{
            Debugger.Log("Video Ads  Skipped or Failed");

			// Set before ChangeGameState is dispatched, so listeners reading the state see Normal.
			gameState.currentState = GameState.Normal;
			dispatcher.Dispatch(GameEvent.RoomUINormalState);
			dispatcher.Dispatch(GameEvent.ChangeGameState, gameState.currentState);

			ServiceLocator.Get<ButtonController>().OpenAllButton(true);
		}
	}	
}
