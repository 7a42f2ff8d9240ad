using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Shown once the battle is unlocked; marks the battle step as shown.
	/// </summary>
	public class FirstTimeBattleStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.FirstTimeBattle; }
		}

		public void Start ()
		{
			Finished ();
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowFirstTimeBattleStep = true;
		}
	}
}
