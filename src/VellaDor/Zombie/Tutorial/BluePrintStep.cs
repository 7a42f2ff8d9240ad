using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Shown when the ninth room is first unlocked: the blueprint screen opens.
	/// </summary>
	public class BluePrintStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.BluePrint; }
		}

		public void Start ()
		{
			Finished ();
		}

		public void Finished ()
		{
			ServiceLocator.Get<IPopupController> ().Open (GamePopup.BluePrintSystem);
		}
	}
}
