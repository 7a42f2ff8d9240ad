using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers coffee time for a video: a finished video starts it (ViewVideoAdFinishedCommand).
	/// </summary>
	public class CoffeeTimeStartPopupMediator : VideoOfferPopupMediator
	{
		[Inject]
		public CoffeeTimeStartPopupView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		protected override Zone Zone {
			get { return Zone.CoffeeTime; }
		}

		public override GamePopup Name {
			get { return GamePopup.CoffeeTimeStart; }
		}
	}
}
