/*
 * Waits for one click of the add-friend button and then clears the player's first-click flag;
 * AddOnce drops the handler after it runs, so later clicks do nothing here.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Done at the add-friend button's first click.
	/// </summary>
	public class AddFriendStep : ITutorialStep
	{
		public TutorialStepName StepName {
			get { return TutorialStepName.AddFriend; }
		}

		public void Start ()
		{
			ServiceLocator.Get<ButtonController> ().GetButtonByStateName (ButtonState.AddFriends).clickSignal.AddOnce (Finished);
		}

		public void Finished ()
		{
			ServiceLocator.Get<SignalManager> ().playerData.OtherInfo.FirstTimeClickOnAddFriendButton = false;
		}
	}
}
