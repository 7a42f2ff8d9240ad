using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on preparation popup as GamePopup.MovingOnPreperation; hidden until opened.
	/// </summary>
	public class MovingOnPreparationPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public MovingOnPreperationPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.MovingOnPreperation, this);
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
				return GamePopup.MovingOnPreperation;
			}
		}
	}
}
