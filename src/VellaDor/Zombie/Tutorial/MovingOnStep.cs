using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Shown when moving on is first unlocked.
	/// </summary>
	public class MovingOnStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.MovingOn; }
		}

		public void Start ()
		{
			ServiceLocator.Get<GameStory> ().ShowStoryOnRoomMap (StoryName.MovingOn);
		}

		public void Finished ()
		{
		}
	}
}
