/*
 * Battle button view: when both isOn and IsEnable are true it activates and slides to x = -0.5,
 * otherwise it slides to x = 8 and deactivates when that slide ends.
 */
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Data.Credential;
using VellaDor.Zombie.Service;
using DG.Tweening;
using Signals;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class BattleButtonView : View, IButton
    {
        public tk2dUIItem btnBattle;
        public GameObject objNew;

        [Inject]
        public IPlayerData playerData { get; set; }

        public ButtonClickSignal clickSignal
        {
            get;set;
        }

        public void Appear(bool isOn)
        {
            // Killing the running tween first stops a pending hide's OnComplete from deactivating
            // a button that was just shown.
            transform.DOKill();
            if (isOn && IsEnable)
            {
                // The button is activated before the slide so it is visible while it moves in.
                gameObject.SetActive(true);
                transform.DOLocalMoveX(-0.5f, 0.6f).SetEase(Ease.OutBack);
            }
            else
            {
                transform.DOLocalMoveX(8f, 0.6f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    gameObject.SetActive(false);
                });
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
            get;set;
        }
    }
}
