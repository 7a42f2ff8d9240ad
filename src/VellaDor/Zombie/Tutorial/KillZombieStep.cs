/*
 * Spawns the tutorial zombie through ZombieController and moves the tutorial on at the first
 * KilledZombie event on the shared dispatcher.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// The tutorial walker comes; done once it is killed.
	/// </summary>
	public class KillZombieStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.KillZombie; }
		}

		public void Start ()
		{
			ServiceLocator.Get<ZombieController> ().GenerateTutorialZombie ();
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.KilledZombie, Finished);
		}

		public void Finished ()
		{
			// Removed before NextStep so that kills during later steps do not advance the tutorial
			// again.
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.KilledZombie, Finished);
			ServiceLocator.Get<TutorialController> ().NextStep ();
		}
	}
}
