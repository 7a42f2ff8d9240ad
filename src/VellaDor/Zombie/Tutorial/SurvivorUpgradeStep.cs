using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Shown once the survivors cover the first survivor upgrade; marks the survivor step as shown.
	/// </summary>
	public class SurvivorUpgradeStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.Survivor; }
		}

		public void Start ()
		{
			Finished ();
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowSurvivorStep = true;
			ServiceLocator.Get<TutorialController> ().SaveShowSurvivorUpgrade ();
		}
	}
}
