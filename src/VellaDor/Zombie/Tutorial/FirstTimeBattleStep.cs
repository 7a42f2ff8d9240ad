using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Comes after the chest tutorial: the battle button is unlocked and the battle step marked as shown.
	/// </summary>
	public class FirstTimeBattleStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.FirstTimeBattle; }
		}

		public void Start ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (GameEvent.BattleUnlocked);
			Finished ();
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().playerData.Tutorial.IsShowFirstTimeBattleStep = true;
		}
	}
}
