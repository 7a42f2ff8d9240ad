using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers fog away for a video (the radio zone): a finished video starts it
	/// (ViewVideoAdFinishedCommand).
	/// </summary>
	public class FogAwayStartPopupMediator : PopupMediator
	{
		[Inject]
		public FogAwayStartPopupView view { get; set; }

		[Inject]
		public IAdMediation adMediation { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		void OnWatchAdClick ()
		{
			if (adMediation.IsVideoAdsAvaliable (Zone.RadioActivate)) {
				popupController.CloseCurrentPopup ();
				adMediation.ShowVideoAds (Zone.RadioActivate);
			}
		}

		public override GamePopup Name {
			get { return GamePopup.FogAwayStart; }
		}
	}
}
