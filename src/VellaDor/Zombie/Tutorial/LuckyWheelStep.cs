using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// The lucky wheel button's first click opens the wheel (the button itself only clears its first-click flag).
	/// </summary>
	public class LuckyWheelStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.LuckyWheel; }
		}

		public void Start ()
		{
			ServiceLocator.Get<ButtonController> ().GetButtonByStateName (ButtonState.LuckyTime).clickSignal.AddOnce (Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<IPopupController> ().Open (GamePopup.LuckSpinOverview);
		}
	}
}
