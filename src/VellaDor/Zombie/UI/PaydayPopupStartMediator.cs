using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers a payday for a video: a finished video pays it (ViewVideoAdFinishedCommand).
	/// </summary>
	public class PaydayPopupStartMediator : PopupMediator
	{
		[Inject]
		public PaydayPopupStartView view { get; set; }

		[Inject]
		public IAdMediation adMediation { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		void OnWatchAdClick ()
		{
			if (adMediation.IsVideoAdsAvaliable (Zone.Payday)) {
				popupController.CloseCurrentPopup ();
				adMediation.ShowVideoAds (Zone.Payday);
			}
		}

		public override GamePopup Name {
			get { return GamePopup.PaydayStart; }
		}
	}
}
