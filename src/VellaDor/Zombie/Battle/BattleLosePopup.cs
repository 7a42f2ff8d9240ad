/*
 * Popup shown when a battle is lost. SetData activates it, fades the blur in and counts the gas
 * reward up. In non-normal battles it turns the chest button into a "Back" button. Both buttons
 * end the battle through IBattleGameBridge. The chest button then opens the shop and weapon
 * upgrade. The room button, only in normal battles, reopens the main buttons and the level-up flow
 * before hiding the popup.
 */
using System.Collections;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.UI;
using Core;
using DG.Tweening;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public class BattleLosePopup : MonoBehaviour
    {
        public tk2dUIItem btnRoomManagement;
        public tk2dUIItem btnChestShop;
        public tk2dSprite icon;
        public tk2dTextMesh txtChest;
        public tk2dBaseSprite blur;
        public tk2dTextMesh lbGas;


        void Start()
        {
            btnRoomManagement.OnClick += OnButtonRoomManagementClick;
            btnChestShop.OnClick += OnBtnChestShopClick;
        }

        private void OnBtnChestShopClick()
        {
            ServiceLocator.Get<IBattleGameBridge>().BattleEnd(false, false);
            ServiceLocator.Get<SignalManager>().popupController.Open(GamePopup.Shop);
            ServiceLocator.Get<UIShopMediator>().ImproveWeapon();
            this.gameObject.SetActive(false);
        }

        private void OnButtonRoomManagementClick()
        {
            // In non-normal battles the battle is ended with true as the first argument and the
            // popup is not deactivated here.
            if (!BattleController.isNormalBattle)
            {
                ServiceLocator.Get<IBattleGameBridge>().BattleEnd(true, false);
            }
            else
            {
                ServiceLocator.Get<IBattleGameBridge>().BattleEnd(false, false);
                ServiceLocator.Get<ButtonController>().OpenAllButton(true);
                ServiceLocator.Get<LevelUpMediator>().OnClick();
                this.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// After 2s it adds endValue/50 fifty times, each at least a frame apart. An endValue of
        /// 1000 shows +20, +40 … +1000 over about 0.8s at 60 fps.
        /// </summary>
        public IEnumerator AnimateNumber(tk2dTextMesh sourceText, Big.BigDouble endValue){
            yield return new WaitForSeconds(2);
            Big.BigDouble currentValue = 0;
            Big.BigDouble increaseSapce = endValue / 50;
            for (int i = 0; i < 50; i++)
            {
                yield return new WaitForSeconds(0.01f);
                currentValue += increaseSapce;
                sourceText.text = "+ " + ZombieMath.ConvertToWackyString(currentValue.RoundSmall(200),2);
            }

        }
        public void SetData(Big.BigDouble gas)
        {
            // Cleared so an earlier value isn't visible during the 2s wait.
            lbGas.text = string.Empty;
            // The blur first fades to 0 over 0.1s, then to 0.85 over 0.6s after a 0.1s delay, so
            // it always starts from clear.
            ShortcutExtensionsTk2d.DOFade(blur, 0f, 0.1f);
            this.gameObject.SetActive(true);
            StartCoroutine(AnimateNumber(lbGas, gas));
            ShortcutExtensionsTk2d.DOFade(blur, 0.85f, 0.6f).SetDelay(0.1f);
            if (!BattleController.isNormalBattle)
            {
                icon.SetSprite("icon_back");
                txtChest.text = "Back";
                txtChest.transform.localPosition = new Vector3(0, 0, 0);
            }



        }
    }
}
