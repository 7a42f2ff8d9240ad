/*
 * Listens on the shared dispatcher for the first UnlockRoomSuccess and then moves the tutorial on.
 * Finished removes the listener before advancing, so a later room unlock cannot advance the
 * tutorial again.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// First step: done once the first floor is built.
	/// </summary>
	public class BuildBedRoomStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.BuildBedroom; }
		}

		public void Start ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.UnlockRoomSuccess, Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.UnlockRoomSuccess, Finished);
			ServiceLocator.Get<TutorialController> ().NextStep ();
		}
	}
}
