/*
 * A tutorial step with a fixed StepName, plus Start and Finished calls.
 */
namespace VellaDor.Zombie
{
	public interface ITutorialStep
	{
		TutorialStepName StepName { get; }

		void Finished();

		void Start();
	}
}
