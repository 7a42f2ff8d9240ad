using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Registers the moving-on result popup as GamePopup.MovingOnFinish and opens it when moving on
	/// finishes. RestartMovingOnElementView fills its survivor label through ServiceLocator.
	/// </summary>
	public class MovingOnFinishedPopupMediator : PopupMediator
	{
		[Inject]
		public MovingOnFinishedPopupView view { get; set; }

		public override void OnRegister ()
		{
			ServiceLocator.Set<MovingOnFinishedPopupMediator> (this);
			base.OnRegister ();
			dispatcher.AddListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
		}

		public override void OnRemove ()
		{
			dispatcher.RemoveListener (GameEvent.MovingOnFinished, OnMovingOnFinished);
		}

		void OnMovingOnFinished ()
		{
			popupController.Open (this);
		}

		public override GamePopup Name {
			get {
				return GamePopup.MovingOnFinish;
			}
		}
	}
}
