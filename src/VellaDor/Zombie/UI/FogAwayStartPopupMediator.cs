using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers fog away for a video (the radio zone): a finished video starts it
	/// (ViewVideoAdFinishedCommand).
	/// </summary>
	public class FogAwayStartPopupMediator : VideoOfferPopupMediator
	{
		[Inject]
		public FogAwayStartPopupView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		protected override Zone Zone {
			get { return Zone.RadioActivate; }
		}

		public override GamePopup Name {
			get { return GamePopup.FogAwayStart; }
		}
	}
}
