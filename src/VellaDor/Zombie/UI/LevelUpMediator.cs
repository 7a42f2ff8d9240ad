using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Each click toggles the level-up mode: the rooms show their level-up view and the game state
	/// is LevelUp, or both go back to normal. isActive is static; popups closing during the mode
	/// leave it on.
	/// </summary>
	public class LevelUpMediator : EventMediator
	{
		[Inject]
		public LevelUpView view { get; set; }

		[Inject]
		public IGlobalGameState gameState { get; set; }

		public static bool isActive;

		public override void OnRegister ()
		{
			isActive = false;
			view.clickSignal = new ButtonClickSignal ();
			view.IsEnable = true;
			view.btnLevelUp.OnClick += OnClick;
			ServiceLocator.Set<LevelUpMediator> (this);
		}

		void Start ()
		{
			ServiceLocator.Get<ButtonController> ().AddState (ButtonState.LevelUp, view);
		}

		public override void OnRemove ()
		{
			view.btnLevelUp.OnClick -= OnClick;
		}

		public void OnClick ()
		{
			isActive = !isActive;
			view.clickSignal.Dispatch ();
			if (isActive) {
				gameState.currentState = GameState.LevelUp;
				dispatcher.Dispatch (GameEvent.RoomUILevelUpState);
			} else {
				gameState.currentState = GameState.Normal;
				dispatcher.Dispatch (GameEvent.RoomUINormalState);
			}
			dispatcher.Dispatch (GameEvent.ChangeGameState, gameState.currentState);
		}
	}
}
