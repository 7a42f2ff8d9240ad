using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the blueprint-unavailable popup as GamePopup.BluePrintUnAvailable; hidden until opened.
	/// </summary>
	public class BluePrintUnavailablePopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public BluePrintUnavailablePopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.BluePrintUnAvailable, this);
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
				return GamePopup.BluePrintUnAvailable;
			}
		}
	}
}
