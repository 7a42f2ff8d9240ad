using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers coffee time for a video: a finished video starts it (ViewVideoAdFinishedCommand).
	/// </summary>
	public class CoffeeTimeStartPopupMediator : PopupMediator
	{
		[Inject]
		public CoffeeTimeStartPopupView view { get; set; }

		[Inject]
		public IAdMediation adMediation { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		void OnWatchAdClick ()
		{
			if (adMediation.IsVideoAdsAvaliable (Zone.CoffeeTime)) {
				popupController.CloseCurrentPopup ();
				adMediation.ShowVideoAds (Zone.CoffeeTime);
			}
		}

		public override GamePopup Name {
			get { return GamePopup.CoffeeTimeStart; }
		}
	}
}
