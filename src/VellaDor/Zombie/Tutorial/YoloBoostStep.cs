using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Done once the yolo boost runs.
	/// </summary>
	public class YoloBoostStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.YoloBoost; }
		}

		public void Start ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.YoloBoost, Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.YoloBoost, Finished);
			ServiceLocator.Get<TutorialController> ().NextStep ();
		}
	}
}
