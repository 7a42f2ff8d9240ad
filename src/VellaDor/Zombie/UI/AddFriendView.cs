/*
 * Add-friend button view: Appear pops the button in or out with a 0.12-second scale tween, and a
 * disabled button is switched off outright whatever isOn asks for.
 */
using VellaDor.Zombie.Common;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class AddFriendView : View, IButton
    {
        public tk2dUIItem btnAddFriend;
        public tk2dSprite spAddFriend;
        public tk2dSprite spAddFriendBG;
        public tk2dTextMesh lbAddFriend;
        public Color activeTextColor, inActiveTextColor;
        public GameObject diamonShop;

        [Inject]
        public IPlayerData playerData { get; set; }

        public ButtonClickSignal clickSignal
        {
            get; set;
        }

        public bool IsEnable
        {
            get;set;
        }

        public void Appear(bool isOn)
        {
            // A disabled button is deactivated at once, even when isOn is true.
            if (!IsEnable)
            {
                gameObject.SetActive(false);
                return;
            }
            if (isOn)
            {
                gameObject.SetActive(true);
                // Killing the running tween first stops a quick show/hide pair from fighting over
                // the scale.
                transform.DOKill ();
                transform.DOScale (Vector3.one, 0.12f).SetEase (Ease.OutBack);
            } 
            else 
            {
                transform.DOKill ();
                // Hiding only scales the button to zero and leaves the GameObject active.
                transform.DOScale (Vector3.zero, 0.12f).SetEase (Ease.InBack);
            }
        }

        public GameObject buttonObj
        {
            get
            {
                return gameObject;
            }
        }

    }
}
