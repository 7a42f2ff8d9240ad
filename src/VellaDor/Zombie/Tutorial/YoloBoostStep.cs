/*
 * Turns the coffee-time button on for the tutorial, marks it with a pooled blink effect and waits
 * for the YoloBoost event to recycle the blink and move the tutorial on.
 */
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// The coffee-time button comes on, blinking; done once the yolo boost runs.
	/// </summary>
	public class YoloBoostStep : ITutorialStep
	{
		/// <summary>
		/// Set in Start and recycled in Finished, so Finished must not run before Start.
		/// </summary>
		GameObject blink;

		public TutorialStepName StepName {
			get { return TutorialStepName.YoloBoost; }
		}

		public void Start ()
		{
			// The shared enable flag is set as well as the button itself; CoffeeTimeMediator reads
			// this flag when it starts.
			ServiceLocator.Get<ButtonEnableData> ().coffeeTimeButton = true;
			IButton button = ServiceLocator.Get<ButtonController> ().GetButtonByStateName (ButtonState.WorkFaster);
			button.IsEnable = true;
			button.Appear (true);
			// Parented to the button's object so the blink follows the button.
			blink = ObjectPool.Spawn (TutorialResourceConfig.FXCircleButtonBlink, button.buttonObj.transform);
			ServiceLocator.Get<SignalManager> ().dispatcher.AddListener (GameEvent.YoloBoost, Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().dispatcher.RemoveListener (GameEvent.YoloBoost, Finished);
			blink.Recycle ();
			ServiceLocator.Get<TutorialController> ().NextStep ();
		}
	}
}
