/*
 * Shows the payday result: on GameEvent.PaydayFinished it writes the payload's gas amount into its
 * label and opens itself through the popup controller, and its button closes it again.
 */
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Opens when a payday was paid, with the gas it added.
	/// </summary>
	public class PaydayPopupFinishMediator : PopupMediator
	{
		[Inject]
		public PaydayPopupFinishView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnAwesome.OnClick += () => popupController.CloseCurrentPopup ();
			dispatcher.AddListener (GameEvent.PaydayFinished, OnPaydayFinished);
		}

		void OnPaydayFinished (IEvent payload)
		{
			// The event's data must be a BigDouble, because any other payload type makes this cast
			// throw.
			view.lbGasProduced.text = ZombieMath.ConvertToWackyString ((BigDouble)payload.data, 2);
			popupController.Open (this);
		}

		public override GamePopup Name {
			get { return GamePopup.PaydayFinish; }
		}
	}
}
