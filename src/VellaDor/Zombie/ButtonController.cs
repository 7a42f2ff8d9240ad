/*
 * Keeps one IButton per ButtonState and shows, hides or enables them as a group. OpenAllButton and
 * EnableAllButton hold back the MovingOn button until at least 6 rooms are unlocked. They hold
 * back the battle button until at least 4 rooms are unlocked and the chest shop tutorial step is
 * flagged. The instance registers itself with ServiceLocator after injection, which is how the UI
 * code shown here reaches it.
 */
namespace VellaDor.Zombie
{
    using VellaDor.Utils;
    using System.Collections.Generic;
    using UnityEngine;

    public class ButtonController
    {
        public Dictionary<ButtonState, IButton> buttonCollection = new Dictionary<ButtonState, IButton>();
        public void AddState(ButtonState state, IButton button)
        {
            // The first button added for a state wins, and later adds with the same state are
            // ignored.
            if(!buttonCollection.ContainsKey(state))
            {
                buttonCollection.Add(state, button);
            }
        }

        public IButton GetButtonByStateName(ButtonState state)
        {
            if(buttonCollection.ContainsKey(state))
            {
                return buttonCollection[state];
            } 

            return null;
        }

        /// <summary>
        /// Calls Appear(isOn) on every other button, so with the default false it hides all but the
        /// given one, which is left as it is.
        /// </summary>
        public void CloseAllButtonExcept(IButton button, bool isOn = false)
        {
            foreach (KeyValuePair<ButtonState, IButton> item in buttonCollection)
            {
                if (item.Value == button) 
                { 
                    continue;
                }
                item.Value.Appear(isOn);
            }             
        }

        public void OpenAllButton(bool isOn = true)
        {
            IPlayerData playerData = ServiceLocator.Get<IPlayerData>();
            foreach (KeyValuePair<ButtonState, IButton> item in buttonCollection)
            {
                // Example: with totalRoomIDUnlocked at 5, the MovingOn button is skipped and keeps
                // its current visibility.
                if (item.Key == ButtonState.MovingOn && playerData.Detail.totalRoomIDUnlocked < 6)
                {
                    continue;
                }

				if (item.Key == ButtonState.battle &&( playerData.Detail.totalRoomIDUnlocked < 4 || !playerData.Tutorial.IsShowChestShopStep))
                {
                    continue;
                }

                item.Value.Appear(isOn);
            }
        }

		public void EnableAllButton()
		{
			IPlayerData playerData = ServiceLocator.Get<IPlayerData>();
			foreach (KeyValuePair<ButtonState, IButton> item in buttonCollection)
			{
				if (item.Key == ButtonState.MovingOn && playerData.Detail.totalRoomIDUnlocked < 6)
				{
					continue;
				}

				if (item.Key == ButtonState.battle &&( playerData.Detail.totalRoomIDUnlocked < 4 || !playerData.Tutorial.IsShowChestShopStep))
				{
					continue;
				}

				item.Value.IsEnable = true;
			}
		}

        /// <summary>
        /// Matches by reference and stops at the first hit, and nothing happens if the button was
        /// never added.
        /// </summary>
        public void OpenButton(bool isOn, IButton button)
        {
            foreach (KeyValuePair<ButtonState, IButton> item in buttonCollection)
            {
                if (item.Value == button)
                {
                    item.Value.Appear(isOn);
                    break;
                }
            }
        }

        public void OpenButton(bool isOn, ButtonState state)
        {
            foreach (KeyValuePair<ButtonState, IButton> item in buttonCollection)
            {
                if (item.Key == state)
                {
                    item.Value.Appear(isOn);
                    break;
                }
            }
        }

        [PostConstruct]
        public void PostConstruct()
        {
            Debugger.Log("Button controller setup");
            ServiceLocator.Set<ButtonController>(this);
        }
    }
}
