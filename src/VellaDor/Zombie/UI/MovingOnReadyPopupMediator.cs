using VellaDor.Zombie.Service;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on ready popup as GamePopup.MovingOnReady; hidden until opened. Its
	/// button shows the MovingOn video ad, whose end starts moving on (ViewVideoAdFinishedCommand).
	/// </summary>
	public class MovingOnReadyPopupMediator : VideoOfferPopupMediator
	{
		[Inject]
		public MovingOnReadyPopupView view { get; set; }

		public override void OnRegister ()
		{
			base.OnRegister ();
			view.btnMovingOn.OnClick += OnWatchAdClick;
		}

		public override void OnRemove ()
		{
			view.btnMovingOn.OnClick -= OnWatchAdClick;
		}

		protected override Zone Zone {
			get { return Zone.MovingOn; }
		}

		public override GamePopup Name {
			get {
				return GamePopup.MovingOnReady;
			}
		}
	}
}
