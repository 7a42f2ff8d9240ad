/*
 * Both dispatcher events feed one handler that copies the player's toolbox count into the view's
 * label; the listeners are added in OnRegister and removed in OnRemove, so a removed mediator
 * stops updating the label.
 */
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Keeps the box count of TotalbluePrintPopupView current: after loading and on each toolbox
	/// change.
	/// </summary>
	public class TotalBluePrintsPopupMediator : EventMediator
	{
		[Inject]
		public TotalbluePrintPopupView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		public override void OnRegister ()
		{
			dispatcher.AddListener (GameEvent.LoadDataSuccess, UpdateTotal);
			dispatcher.AddListener (GameEvent.UpdateToolbox, UpdateTotal);
		}

		public override void OnRemove ()
		{
			dispatcher.RemoveListener (GameEvent.LoadDataSuccess, UpdateTotal);
			dispatcher.RemoveListener (GameEvent.UpdateToolbox, UpdateTotal);
		}

		void UpdateTotal ()
		{
			// The count is read fresh from playerData on each event and never cached, so a toolbox
			// count of 5 shows as "x5".
			view.lbTotalBluePrint.text = "x" + playerData.Detail.toolbox;
		}
	}
}
