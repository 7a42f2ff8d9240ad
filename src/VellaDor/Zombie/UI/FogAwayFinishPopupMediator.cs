using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the fog-away finish popup as GamePopup.FogAwayFinish; it opens when fog away ends,
	/// with the gas earned meanwhile.
	/// </summary>
	public class FogAwayFinishPopupMediator : PopupMediator
	{
		[Inject]
		public FogAwayFinishPopupView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnAwesome.OnClick += () => popupController.CloseCurrentPopup ();
			dispatcher.AddListener (GameEvent.FogAwayFinished, OnFogAwayFinished);
		}

		void OnFogAwayFinished (IEvent payload)
		{
			view.lbGasProduced.text = ZombieMath.ConvertToWackyString ((BigDouble)payload.data, 2);
			popupController.Open (this);
		}

		public override GamePopup Name {
			get {
				return GamePopup.FogAwayFinish;
			}
		}
	}
}
