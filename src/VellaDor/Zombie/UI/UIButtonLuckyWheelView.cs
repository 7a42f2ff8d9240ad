/*
 * Lucky-wheel button view holding the labels and objects the mediator drives for its countdowns.
 * Appear slides the button vertically, to y = -5 when shown and y = -25 when hidden, and
 * ChangeButtonState swaps its icon, background and label.
 */
using VellaDor.Zombie.Common;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
    public class UIButtonLuckyWheelView : View, IButton
    {
        public tk2dSprite spLuckyWheelIcon;
        public tk2dSprite spLuckyWheelBG;
        public tk2dTextMesh lbLuckyWheel;
        public tk2dUIItem btnLucky;
        public GameObject NextOfferObj;
        public GameObject SaleManCountDown;
        public tk2dTextMesh lbsaleManOfferCountDown;
        public tk2dTextMesh nextOfferCountDown;
        public tk2dBaseSprite spSaleManIcon;
        public GameObject particle;

        public ButtonClickSignal clickSignal
        {
            get;set;
        }
        public bool IsEnable
        {
            get; set;
        }
        public void Appear(bool isOn)
        {
            // Both isOn and IsEnable must be true to show the button. It is never deactivated,
            // only moved out of view.
            if (isOn && IsEnable)
            {
                transform.DOLocalMoveY(-5, 0.45f).SetEase(Ease.OutBack);
            }
            else
            {
                transform.DOLocalMoveY(-25, 0.45f).SetEase(Ease.InBack);
            }
        }

        public GameObject buttonObj
        {
            get
            {
                return gameObject;
            }
        }

        internal void ChangeButtonState(bool isLevelUp)
        {
            // true sets the cancel icon, the active background and an empty label. false restores
            // the wheel icon, the normal background and the localized "TID_BT_LEVELUP" text.
            if (isLevelUp)
            {
                spLuckyWheelIcon.SetSprite(Model.IconName.Cancel);
                spLuckyWheelBG.SetSprite("button_circle_active");
                lbLuckyWheel.text = string.Empty;
            }
            else
            {
                spLuckyWheelIcon.SetSprite(Model.IconName.LuckyWheel);
                spLuckyWheelBG.SetSprite("button_circle_normal");
                lbLuckyWheel.text = I2.Loc.ScriptLocalization.Get("TID_BT_LEVELUP");
            }
        }
    }
}
