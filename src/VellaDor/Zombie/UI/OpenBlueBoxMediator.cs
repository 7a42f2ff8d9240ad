using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Big;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Shows what OpenBluePrintBoxCommand drew: the blueprint popup switches to its congratulations
	/// panel, where the floor's part layout is filled with the parts held and the drawn part gets
	/// its effect. RecycleBluePrintFX takes the effects back when the panel closes.
	/// </summary>
	public class OpenBlueBoxMediator : EventMediator
	{
		[Inject]
		public OpenBlueBoxView view { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModelCollection { get; set; }

		private GameObject partFX;
		private GameObject fullFX;

		public override void OnRegister ()
		{
			ServiceLocator.Set<OpenBlueBoxMediator> (this);
		}

		/// <summary>
		/// part and roomID are one-based, as the command draws them.
		/// </summary>
		public void OpenOneBlueBox (int part, int roomID, bool isDuplicate)
		{
			ToolBoxPopupMediator toolBox = ServiceLocator.Get<ToolBoxPopupMediator> ();
			toolBox.OpenWithBluePrintBox (roomID, isDuplicate);
			toolBox.view.congratsObject.ShowDuplicated (isDuplicate);
			BluePrintPartView partView = ShowRoomParts (toolBox.view.congratsObject, roomID);
			partFX = partView.OpenPartWithFX (part, roomID, isDuplicate);
		}

		/// <summary>
		/// The totals are already on the congratulations panel (the command fills them); this shows
		/// the floor of the last part drawn.
		/// </summary>
		public void OpenAllBlueBox (int roomID, BigDouble totalGas, int totalDiamond, int totalPart)
		{
			ToolBoxPopupMediator toolBox = ServiceLocator.Get<ToolBoxPopupMediator> ();
			toolBox.OpenAllBluePrintBox (roomID);
			ShowRoomParts (toolBox.view.congratsObject, roomID);
		}

		public void RecycleBluePrintFX ()
		{
			if (partFX != null) {
				ObjectPool.Recycle (partFX);
				partFX = null;
			}
			if (fullFX != null) {
				ObjectPool.Recycle (fullFX);
				fullFX = null;
			}
		}

		/// <summary>
		/// Floors up to 9 use the three-part layout, as the blueprint popup does; later floors the
		/// layout of their part count. Parts held are shown, and a complete floor gets the full
		/// effect.
		/// </summary>
		BluePrintPartView ShowRoomParts (BluePrintCongratsView congrats, int roomID)
		{
			RecycleBluePrintFX ();
			IRoomData room = roomViewModelCollection.Find (e => e.model.Info.ID == roomID).model;
			BluePrintPartView partView = congrats.partThree;
			if (roomID > 9) {
				switch (room.UnlockCondition.BlueprintNumber) {
				case 4:
					partView = congrats.partFour;
					break;
				case 6:
					partView = congrats.partSix;
					break;
				case 8:
					partView = congrats.partEight;
					break;
				}
			}
			partView.gameObject.SetActive (true);
			partView.SetMainPart (roomID);
			for (int i = 0; i < room.BluePrint.Data.Count; i++) {
				partView.OpenPart (room.BluePrint.Data[i], roomID);
			}
			if (room.BluePrint.TotalBluePrint >= room.UnlockCondition.BlueprintNumber) {
				fullFX = partView.ShowFullFX ();
				fullFX.SetActive (true);
			}
			return partView;
		}
	}
}
