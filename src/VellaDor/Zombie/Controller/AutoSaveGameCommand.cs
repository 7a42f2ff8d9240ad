using System.Collections;
using strange.extensions.command.impl;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Saves the game every SaveInterval real seconds through the pause save, so a game that ends
	/// without a pause or quit loses at most that much. It returns at once, so the start sequence
	/// goes on.
	/// </summary>
	public class AutoSaveGameCommand : Command
	{
		public const float SaveInterval = 60f;

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public PauseSignal pauseSignal { get; set; }

		public override void Execute ()
		{
			routineRunner.StartCoroutine (AutoSave ());
		}

		IEnumerator AutoSave ()
		{
			while (true) {
				yield return new WaitForRealSeconds (SaveInterval);
				pauseSignal.Dispatch ();
			}
		}
	}
}
