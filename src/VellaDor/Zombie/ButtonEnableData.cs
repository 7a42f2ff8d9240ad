using System;
using VellaDor.Zombie.Controller;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Which main buttons the player can use; the tutorial turns them on one by one. Kept in
	/// the save under SaveGameKeyManager.BUTTON_ENABLE.
	/// </summary>
	[Serializable]
	public class ButtonEnableData
	{
		public bool addFriendsButton;
		public bool battleButton;
		public bool coffeeTimeButton;
		public bool fogAwayButton;
		public bool goButton;
		public bool levelUpButton;
		public bool luckyWheelButton;
		public bool movingOnButton;
		public bool upgradeButton;

		/// <summary>
		/// The saved states, or all off when nothing was saved.
		/// </summary>
		public static ButtonEnableData Load ()
		{
			ButtonEnableData data = SaveGame.Instance.Load<ButtonEnableData> (SaveGameKeyManager.BUTTON_ENABLE);
			return data ?? new ButtonEnableData ();
		}

		public void Save ()
		{
			SaveGame.Instance.Save<ButtonEnableData> (this, SaveGameKeyManager.BUTTON_ENABLE);
		}

		public void UnlockAllButton ()
		{
			addFriendsButton = true;
			battleButton = true;
			coffeeTimeButton = true;
			fogAwayButton = true;
			goButton = true;
			levelUpButton = true;
			luckyWheelButton = true;
			movingOnButton = true;
			upgradeButton = true;
		}
	}
}
