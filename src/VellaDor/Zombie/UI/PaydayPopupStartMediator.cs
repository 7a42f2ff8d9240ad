using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Offers a payday for a video: a finished video pays it (ViewVideoAdFinishedCommand).
	/// </summary>
	public class PaydayPopupStartMediator : VideoOfferPopupMediator
	{
		[Inject]
		public PaydayPopupStartView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnWatchAd.OnClick += OnWatchAdClick;
		}

		protected override Zone Zone {
			get { return Zone.Payday; }
		}

		public override GamePopup Name {
			get { return GamePopup.PaydayStart; }
		}
	}
}
