using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the fog-away finish popup as GamePopup.FogAwayFinish; hidden until opened.
	/// </summary>
	public class FogAwayFinishPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public FogAwayFinishPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.FogAwayFinish, this);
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
				return GamePopup.FogAwayFinish;
			}
		}
	}
}
