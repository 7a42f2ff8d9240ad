using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// A popup that offers its zone's video: the click closes it and plays the video, whose end grants
	/// what it offers (ViewVideoAdFinishedCommand); with no video to play, the no-internet popup opens.
	/// </summary>
	public abstract class VideoOfferPopupMediator : PopupMediator
	{
		[Inject]
		public IAdMediation adMediation { get; set; }

		protected abstract Zone Zone { get; }

		protected void OnWatchAdClick ()
		{
			if (adMediation.IsVideoAdsAvaliable (Zone)) {
				popupController.CloseCurrentPopup ();
				adMediation.ShowVideoAds (Zone);
			} else {
				popupController.Open (GamePopup.NoInternet);
			}
		}
	}
}
