/*
 * Wires the add-friend button. On register it gives the view a fresh click signal and publishes
 * the view through ServiceLocator. Start enables the button only while the player has fewer than
 * five friends. A click dispatches the view's signal when the button is enabled, then asks the
 * Facebook social service to invite friends and relays the result on
 * AddFacebookFriendFinishedSignal.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.SocialAPI;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using System.Linq;

namespace VellaDor.Zombie.UI
{
    public class AddFriendMediator : EventMediator
    {
        [Inject]
        public AddFriendView view { get; set; }

        [Inject]
        public IGlobalGameState state { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }
        public static bool isActive;

        [Inject]
        public AddFacebookFriendFinishedSignal facebookSignal { get; set; }

        [Inject (SocialServiceProvider.Facebook)]
        public ISocialService socialService { get; set; }

        public override void OnRegister()
        {
            view.clickSignal = new ButtonClickSignal();
            // This static flag is reset each time a mediator registers.
            isActive = false;
            view.btnAddFriend.OnClick += OnClick;
            ServiceLocator.Set<AddFriendView>(view);
        }

        public void Start()
        {
            ServiceLocator.Get<ButtonController>().AddState(ButtonState.AddFriends, view);
            // Both the shared enable flag and the friend count must allow it: 4 friends enables
            // the button, 5 disables it.
            view.IsEnable = ServiceLocator.Get<ButtonEnableData>().addFriendsButton && playerData.Detail.totalFriends < 5;
        }
        void OnClick()
        {
            if (view.IsEnable)
            {
                view.clickSignal.Dispatch();
            }
            // OfType<string> keeps only the string entries of friendIDs before they are passed to
            // InviteFriend.
            List<string> _list = playerData.Detail.friendIDs.OfType<string>().ToList();
            // The callback's friend list is forwarded unchanged to the signal's listeners.
            socialService.InviteFriend(_list, (List < string >friend ) =>{
                    facebookSignal.Dispatch(friend);
            });
        }
    }
}
