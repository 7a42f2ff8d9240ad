using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on result popup as GamePopup.MovingOnFinish and opens it when moving on
	/// finishes. RestartMovingOnElementView fills its survivor label through ServiceLocator.
	/// </summary>
	public class MovingOnFinishedPopupMediator : EventMediator, IPopupView
	{
		[Inject]
		public MovingOnFinishedPopupView view { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<MovingOnFinishedPopupMediator> (this);
			popupController.PopupDict.Add (GamePopup.MovingOnFinish, this);
			dispatcher.AddListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
			gameObject.SetActive (false);
		}

		public override void OnRemove ()
		{
			dispatcher.RemoveListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
		}

		void OnMovingOnFinished ()
		{
			popupController.Open (this);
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
				return GamePopup.MovingOnFinish;
			}
		}
	}
}
