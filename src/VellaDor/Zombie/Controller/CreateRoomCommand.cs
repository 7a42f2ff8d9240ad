using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Pairs each loaded room with the pooled view of the same index, shows it in the state its
	/// data gives, and ends the start-up by announcing that the data is loaded.
	/// </summary>
	public class CreateRoomCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		public override void Execute ()
		{
			ServiceLocator.Set<RoomViewModelCollection> (roomViewModels);
			RoomPoolManager roomPool = ServiceLocator.Get<RoomPoolManager> ();
			for (int i = 0; i < roomViewModels.Count; i++) {
				// A pool smaller than the room list leaves the remaining rooms without a view.
				RoomView view = roomPool.GetRoomByID (i);
				if (view == null) {
					break;
				}
				RoomViewModel viewModel = roomViewModels [i];
				viewModel.view = view;
				view.roomModel = viewModel.model;
				view.RoomID = i;
				view.enabled = true;
				view.gameObject.SetActive (true);

				// A locked floor's state is its mediator's (RoomMediator.ShowLockedFloor).
				if (viewModel.model.IsUnlocked) {
					view.SetState (RoomState.NormalState);
				}
			}

			// The scene's views register with the context once it has launched, after this sequence
			// has begun, so the announcement waits a frame for their mediators to listen.
			Retain ();
			routineRunner.StartCoroutine (AnnounceLoadDataSuccess ());
		}

		IEnumerator AnnounceLoadDataSuccess ()
		{
			yield return null;
			dispatcher.Dispatch (GameEvent.LoadDataSuccess);
			Release ();
		}
	}
}
