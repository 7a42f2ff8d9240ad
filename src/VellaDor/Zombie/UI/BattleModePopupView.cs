/*
 * Holds the scene references for the battle-mode popup and its slide-in and slide-out animations;
 * the mediator drives these widgets, and Apear hands control back to it through ServiceLocator. A
 * small data record also pairs a zombie type with a quantity and a boss flag.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Service.Server;
using DG.Tweening;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class BattleModePopupView : View
    {
        [Inject]
        public IPopupController popupController{ get; set; }

        public tk2dUIItem btnClose;
        public tk2dUIItem btnNormalBattle;
        public tk2dUIItem btnRankBattle;
        public tk2dUIItem btnCollect;
        public tk2dUIItem btnNextDay;
        public tk2dUIItem btnPreviousDay;
        public tk2dUIItem btnUpdateTimeServer;

        public tk2dTextMesh lblCurrentWave;
        public tk2dTextMesh lblShowDown;
        public tk2dTextMesh lblLock;
        public tk2dSlicedSprite imgBattleMode;
        public tk2dSprite titleShowdown;
        public tk2dSlicedSprite imgBattleModeBlack;
        public tk2dSlicedSprite imgOffSeason;
        public tk2dSlicedSprite lockSeason;
        public tk2dSprite lblTime;
        public GameObject nextSeason;

        public tk2dTextMesh txtTime;
        public tk2dTextMesh txtTimeRemain;
        public GameObject flashNomal;
        public GameObject flashRank;
        public GameObject note;

        public GameObject loading;
        public GameObject form;
        public tk2dSprite iconLoading;
        public GameObject objRank;

        public ButtonClickSignal clickSignal{ get; set; }

        public bool IsEnable { get; set; }

        /// <summary>
        /// Starts at x=pos and slides to 0 after a 0.5 s delay. It makes the mediator the current
        /// popup and resets it through InitNewPopup, which also starts the leaderboard push.
        /// </summary>
        public void Apear (int pos){
            this.gameObject.SetActive (true);
            this.gameObject.transform.localPosition = new Vector3 (pos, 1.7f, 0);
            this.gameObject.transform.DOMoveX (0f,0.5f).SetEase (Ease.OutBack).SetDelay (0.5f);
            popupController.currentPopup = ServiceLocator.Get<BattleModePopupMediator> ();
            ServiceLocator.Get<BattleModePopupMediator> ().InitNewPopup ();
        }

        /// <summary>
        /// Recenters and disables the three action buttons until Init or InitNoCallBack enables
        /// them again, then slides to x=pos and deactivates on completion. A player named "empty"
        /// is hidden at once.
        /// </summary>
        public void Disapear (int pos){
            if (ServiceLocator.Get<SignalManager> ().playerData.Detail.playerName == "empty") {
                this.gameObject.SetActive (false);
            }
            this.gameObject.transform.localPosition = new Vector3 (0, 1.7f, 0);
            btnRankBattle.enabled = false;
            btnNormalBattle.enabled = false;
            btnCollect.enabled = false;
            this.gameObject.transform.DOMoveX (pos,0.5f).SetEase (Ease.InBack).OnComplete (() => 
                {
                    this.gameObject.SetActive (false);
                });
        }
    }

    public class ZombieAvaElementData
    {
        public ZombieCodeName zombieType;
        public int quantity;
        public bool isBoss;

        public ZombieAvaElementData(ZombieCodeName zombieType, int quantity, bool isBoss)
        {
            this.zombieType = zombieType;
            this.quantity = quantity;
            this.isBoss = isBoss;
        }
    }
}
