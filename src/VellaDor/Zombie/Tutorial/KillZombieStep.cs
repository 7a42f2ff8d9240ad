using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Done once a zombie is killed.
	/// </summary>
	public class KillZombieStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.KillZombie; }
		}

		public void Start ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.KilledZombie, Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.KilledZombie, Finished);
			ServiceLocator.Get<TutorialController> ().NextStep ();
		}
	}
}
