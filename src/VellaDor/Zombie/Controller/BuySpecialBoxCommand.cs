using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Utils;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Opens a unique toolbox: it draws a part that is still missing, of a floor up to the next one to
	/// unlock that is short of parts (floors to 9 hold 3, later ones their unlock count), and shows it
	/// as an opened box does.
	/// </summary>
	public class BuySpecialBoxCommand : Command
	{
		[Inject (ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewCollection { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void Execute ()
		{
			var missing = new List<KeyValuePair<RoomViewModel, int>> ();
			foreach (RoomViewModel room in roomViewCollection) {
				if (room.model.Info.ID > playerData.Detail.totalRoomIDUnlocked + 1) {
					continue;
				}
				int parts = room.model.Info.ID <= 9 ? 3 : room.model.UnlockCondition.BlueprintNumber;
				for (int p = 1; p <= parts; p++) {
					if (!room.model.BluePrint.Data.Contains (p)) {
						missing.Add (new KeyValuePair<RoomViewModel, int> (room, p));
					}
				}
			}
			if (missing.Count == 0) {
				return;
			}
			var drawn = missing [UnityEngine.Random.Range (0, missing.Count)];
			IRoomData model = drawn.Key.model;
			model.BluePrint.Data.Add (drawn.Value);
			if (!model.IsAbleToBuildWithBluePrint && model.BluePrint.TotalBluePrint >= model.UnlockCondition.BlueprintNumber && model.Info.ID >= 10) {
				model.IsAbleToBuildWithBluePrint = true;
			}
			if (drawn.Key.view != null) {
				drawn.Key.view.getOneBluePrintSignal.Dispatch (drawn.Value);
			}
			ServiceLocator.Get<ToolBoxPopupMediator> ().OpenPart (drawn.Value, model);
			dispatcher.Dispatch (Common.GameEvent.OpenBluePrintBox, model.Info.ID);
			ServiceLocator.Get<ToolBoxPopupMediator> ().isDuplicate = false;
			ServiceLocator.Get<OpenBlueBoxMediator> ().OpenOneBlueBox (drawn.Value, model.Info.ID, false);
		}
	}
}
