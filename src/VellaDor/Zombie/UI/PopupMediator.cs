using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// A popup that registers itself with the popup controller under its Name, hidden until opened.
	/// </summary>
	public abstract class PopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			popupController.PopupDict.Add (Name, this);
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

		public abstract GamePopup Name { get; }
	}
}
