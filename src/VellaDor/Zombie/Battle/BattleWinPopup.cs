/*
 * Win popup mediator. Its first instance registers itself in ServiceLocator. SetData activates it,
 * fades the blur in and counts the gas reward up. Normal battles show a chest of type 0..2, and
 * after the count they dispatch OpenChestSignal with that type. Other battles show a gas-only
 * layout with a close button. The lucky-spin group stays hidden until the OnBattleRewardFinish
 * event shows it. Clicking it opens the BattleBonusGift popup and raises the blur's sorting order.
 * The event listener is removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Common.Signal;
using VellaDor.Zombie.UI;
using Core;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.Battle {
    public class BattleWinPopup : EventMediator {
        public tk2dUIItem openLuckySpinBtn;

        public tk2dTextMesh lbGas;

        public tk2dSprite BlackRec;
        public tk2dSprite ChestBox;
        public tk2dSprite BlackChest;
        public tk2dSprite WinGas;
        public tk2dSprite ChestHL;
        public tk2dSprite GasHL;
        public tk2dSprite ChestHL2;
        public tk2dSprite GasHL2;
        public tk2dSprite ChestHL3;
        public tk2dSprite GasHL3;
        public GameObject GasHL4;
        public GameObject GasHL5;
        public tk2dUIItem closeButton;
        public tk2dBaseSprite chestImage;
        public tk2dBaseSprite chestImageHighlight;
        /// <summary>
        /// Indexed by the chestType passed to SetData, in the same 0 common, 1 rare, 2 legendary
        /// order as its switch. An index outside 0..2 throws here before the field is set.
        /// </summary>
        public static string[] chestSpritesName = new [] { "chest_common_glow", "chest_rare_glow", "chest_legendary_glow"};

        public tk2dBaseSprite blur;
        /// <summary>
        /// Written by SetData and read by AnimateNumber. The 2s wait ensures the switch has already
        /// run.
        /// </summary>
        private ChestType chestType;

        void Start() {
            ServiceLocator.Get<SignalManager>().dispatcher.AddListener(GameEvent.OnBattleRewardFinish, OnBattleRewardFinish);
            openLuckySpinBtn.OnClick += OnOpenBattleBonusGiftClick;
            closeButton.OnClick += OnCloseClick;
            // Only the first instance is registered; later ones don't replace it.
            if (!ServiceLocator.IsSet<BattleWinPopup>())
            {
                ServiceLocator.Set<BattleWinPopup>(this);
            }

        }

        void OnCloseClick()
        {

            // Ends the battle with the same arguments as the lose popup's non-normal path.
            ServiceLocator.Get<IBattleGameBridge>().BattleEnd(true, false);
        }
        void OnBattleRewardFinish()
        {
            openLuckySpinBtn.transform.parent.gameObject.SetActive(true);
        }

        void OnDestroy()
        {
            ServiceLocator.Get<SignalManager>().dispatcher.RemoveListener(GameEvent.OnBattleRewardFinish, OnBattleRewardFinish);
        }

        void OnOpenBattleBonusGiftClick() {

            ServiceLocator.Get<PopupController>().Open(GamePopup.BattleBonusGift);
            openLuckySpinBtn.transform.parent.gameObject.SetActive(false);
            // Moves the blur from the -10 set in SetData to 10, a higher sorting order.
            blur.SortingOrder = 10;
        }

        public IEnumerator AnimateNumber(tk2dTextMesh sourceText, Big.BigDouble endValue)
        {
            yield return new WaitForSeconds(2);
            Big.BigDouble currentValue = 0;
            Big.BigDouble increaseSapce = endValue / 50;
            for (int i = 0; i < 50; i++) {
                yield return new WaitForSeconds(0.01f);
                currentValue += increaseSapce;

                sourceText.text = "+ " + ZombieMath.ConvertToWackyString(currentValue.RoundSmall(200), 2);
            }
            // After the count, a 0.2s pause, then the chest opens with the stored type in normal
            // battles only.
            yield return new WaitForSeconds(0.2f);
            if(BattleController.isNormalBattle)
                ServiceLocator.Get<SignalManager>().OpenChestSignal.Dispatch(this.chestType, true);

        }



        public void SetData(int chestType, Big.BigDouble gas)
        {
            ShortcutExtensionsTk2d.DOFade(blur, 0f, 0.1f);
            this.gameObject.SetActive(true);
            ShortcutExtensionsTk2d.DOFade(blur, 0.85f, 0.6f).SetDelay(0.1f);
            openLuckySpinBtn.transform.parent.gameObject.SetActive(false);
            // Reset on every show, so a previous bonus-gift click doesn't leave the blur at 10.
            blur.SortingOrder = -10;

            if (BattleController.isNormalBattle)
            {
                // The two branches set this name differently, and each restores its own value on
                // every call.
                ChestHL3.gameObject.name = "youwin_chestHL2_anim";
                closeButton.gameObject.SetActive(false);
                openLuckySpinBtn.gameObject.SetActive(true);
                ChestBox.gameObject.SetActive(true);
                lbGas.text = string.Empty;
                StartCoroutine(AnimateNumber(lbGas, gas));

                chestImage.SetSprite(chestSpritesName[chestType]);
                chestImageHighlight.SetSprite(chestSpritesName[chestType]);
                switch (chestType)
                {
                    case 0:
                        this.chestType = ChestType.Common;
                        break;

                    case 1:
                        this.chestType = ChestType.Rare;
                        break;

                    case 2:
                        this.chestType = ChestType.Legendary;
                        break;

                }

            }
            else
            {
                lbGas.text = string.Empty;
                StartCoroutine(AnimateNumber(lbGas, gas));
                openLuckySpinBtn.gameObject.SetActive(false);
                lbGas.gameObject.SetActive(true);
                WinGas.gameObject.SetActive(true);
                ChestBox.gameObject.SetActive(false);
                BlackChest.gameObject.SetActive(true);
                BlackRec.gameObject.SetActive(false);
                ChestHL.gameObject.SetActive(true);
                ChestHL2.gameObject.SetActive(true);
                ChestHL3.gameObject.SetActive(false);
                GasHL.gameObject.SetActive(false);
                ChestHL3.gameObject.name = "ChestHL3";
                closeButton.gameObject.SetActive(true);
                // World-space positions for the gas-only layout. The normal branch doesn't move
                // these three objects.
                GasHL3.transform.position = new Vector3(0.75f, -18.9f, -9);
                GasHL4.transform.position = new Vector3(0f, -19.05f, -9);
                GasHL5.transform.position = new Vector3(0f, -19.05f, 0);
            }
        }
    }
}
