using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Shown when the first manager is hired; the controller already marks it as shown.
	/// </summary>
	public class ManagerIntroductionStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.ManagerIntroduction; }
		}

		public void Start ()
		{
			ServiceLocator.Get<GameStory> ().ShowStoryOnRoomMap (StoryName.ManagerIntroduction);
		}

		public void Finished ()
		{
		}
	}
}
