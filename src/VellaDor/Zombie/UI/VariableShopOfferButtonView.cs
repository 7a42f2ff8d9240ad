/*
 * Shop-offer button view that slides horizontally, to x = 7 when shown and x = -7 when hidden.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using DG.Tweening;
using Signals;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class VariableShopOfferButtonView : View, IButton
    {
        public tk2dUIItem btnVariableShop;

        public GameObject newObj;

        [Inject]
        public IPlayerData playerData { get; set; }

        public ButtonClickSignal clickSignal
        {
            get; set;
        }

        public void Appear(bool isOn = true)
        {
            // Until the player has won at least one battle, both showing and hiding are ignored.
            // IsEnable is not consulted here.
            if (playerData.Detail.totalOfWinningBattle < 1)
            {
                return;
            }
            if (isOn)
            {
                transform.DOLocalMoveX(7f, 0.6f).SetEase(Ease.OutBack);
            }
            else
            {
                transform.DOLocalMoveX(-7f, 0.6f).SetEase(Ease.InBack);
            }
        }

        public GameObject buttonObj
        {
            get
            {
                return gameObject;
            }
        }

        public bool IsEnable
        {
            get; set;
        }
    }
}
