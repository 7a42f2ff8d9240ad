using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The moving-on entry opens the ready popup once moving on is unlocked (six rooms), the
	/// preparation popup before.
	/// </summary>
	public class UIMovingOnHelperMediator : EventMediator
	{
		[Inject]
		public UIMovingOnHelperView view { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public override void OnRegister ()
		{
			view.btnMovingOn.OnClick += OnClick;
		}

		public override void OnRemove ()
		{
			view.btnMovingOn.OnClick -= OnClick;
		}

		void OnClick ()
		{
			popupController.Open (playerData.Detail.isMovingOnUnlocked ? GamePopup.MovingOnReady : GamePopup.MovingOnPreperation);
		}
	}
}
