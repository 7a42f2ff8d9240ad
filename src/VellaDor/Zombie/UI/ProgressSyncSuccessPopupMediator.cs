using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the progress-sync success popup as GamePopup.ProgressSyncSuccess; hidden until opened.
	/// </summary>
	public class ProgressSyncSuccessPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public ProgressSyncSuccessPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.ProgressSyncSuccess, this);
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
				return GamePopup.ProgressSyncSuccess;
			}
		}
	}
}
