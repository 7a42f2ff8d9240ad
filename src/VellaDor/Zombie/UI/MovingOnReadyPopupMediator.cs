using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on ready popup as GamePopup.MovingOnReady; hidden until opened.
	/// </summary>
	public class MovingOnReadyPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public MovingOnReadyPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.MovingOnReady, this);
			gameObject.SetActive (false);
		}

		public void Open ()
		{
			gameObject.SetActive (true);
			PopupController.OpenWithAnimate (transform);
		}

		public void Close ()
		{
			PopupController.CloseWithAnimate (transform);
		}

		public GamePopup Name {
			get {
				return GamePopup.MovingOnReady;
			}
		}
	}
}
