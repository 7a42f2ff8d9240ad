/*
 * Runs the chest-opening popup. An OnOpenChest event passes the reward data to the
 * ChestRewardItemMediator on the view's reward item, plays a sound, shows the popup and subscribes
 * the chest button. Each tap either moves the running card animation forward or shows the next
 * reward through the item mediator, and then calls ShowReward. Once no cards remain, the button
 * handler removes itself. LoadDataSuccess dispatches the multi-chest signal.
 */
using System;
using VellaDor.Database.Google;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using DG.Tweening;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
    public class OpenChestPopupMediator : EventMediator
    {
        [Inject]
        public OpenChestPopupView view
        {
            get;
            set;
        }

        [Inject]
        public ISoundEngine soundEngine
        {
            get;
            set;
        }

        [Inject]
        public OpenMultiChestsSignal openMultiChestSignal
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the last tap's sound, so the next tap can stop it before playing again.
        /// </summary>
        private AudioSource sound;

        private ChestRewardItemMediator chestRewardItemMediator;

        public override void OnRegister()
        {
            this.dispatcher.AddListener(GameEvent.OnOpenChest, new EventCallback(this.OnOpenChest));
            this.chestRewardItemMediator = this.view.chestRewardItemView.gameObject.GetComponent<ChestRewardItemMediator>();
            this.dispatcher.AddListener(GameEvent.LoadDataSuccess, new EmptyCallback(this.OnLoadDataSuccess));
        }

        private void OnLoadDataSuccess()
        {
            this.openMultiChestSignal.Dispatch(0.3f);
        }

        private void OnChestClick()
        {
            bool isPlaying = this.view.card_master.isPlaying;
            if (isPlaying)
            {
                // While the CardMaster animation plays, a tap only sets its time to 1 s: no reward
                // is shown and ShowReward is not called.
                this.view.card_master["CardMaster"].time = 1f;
                return;
            }
            bool flag = this.view.cardRemain > 0;
            if (flag)
            {
                // currentCard is the tap index that ChestRewardItemMediator maps to diamonds,
                // toolboxes or a card.
                this.chestRewardItemMediator.OnTapOnChest(this.view.currentCard);
                bool flag2 = this.sound != null;
                if (flag2)
                {
                    this.sound.Stop();
                }
                this.sound = this.soundEngine.PlaySFX(SoundFxName.SFX_chest_cardGrovel, false, 1f);
            }
            else
            {
                bool flag3 = this.sound != null;
                if (flag3)
                {
                    this.sound.Stop();
                }
            }
            // This reads cardRemain before ShowReward runs, so the tap that finds no cards left
            // still calls ShowReward, but later taps no longer reach this handler.
            bool flag4 = this.view.cardRemain <= 0;
            if (flag4)
            {
                this.view.btnChest.OnClick -= new Action(this.OnChestClick);
            }
            this.view.ShowReward();
        }

        private void OnOpenChest(IEvent payLoad)
        {
            ChestRewardData data = (ChestRewardData)payLoad.data;
            this.chestRewardItemMediator.OnOpenChest(data);
			this.soundEngine.PlaySFX(SoundFxName.SFX_chest_cardGrovel, false, 1f);
            this.view.Appear(true, data);
            // Added on each open; the handler removes itself once no cards remain.
            this.view.btnChest.OnClick += new Action(this.OnChestClick);
        }
    }
}
