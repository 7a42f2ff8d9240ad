using VellaDor.Utils;
using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on ready popup as GamePopup.MovingOnReady; hidden until opened. Its
	/// button shows the MovingOn video ad, whose end starts moving on (ViewVideoAdFinishedCommand).
	/// </summary>
	public class MovingOnReadyPopupMediator : PopupMediator
	{
		[Inject]
		public MovingOnReadyPopupView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnMovingOn.OnClick += OnMovingOnClick;
		}

		public override void OnRemove ()
		{
			view.btnMovingOn.OnClick -= OnMovingOnClick;
		}

		void OnMovingOnClick ()
		{
			AdMediation ads = ServiceLocator.Get<AdMediation> ();
			if (ads.IsVideoAdsAvaliable (Zone.MovingOn)) {
				popupController.CloseCurrentPopup (true);
				ads.ShowVideoAds (Zone.MovingOn);
			} else {
				popupController.Open (GamePopup.NoInternet);
			}
		}

		public override GamePopup Name {
			get {
				return GamePopup.MovingOnReady;
			}
		}
	}
}
