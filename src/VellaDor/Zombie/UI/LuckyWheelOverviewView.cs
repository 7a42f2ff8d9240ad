/*
 * Holds the lucky-wheel popup's scene references and fills its title and spin-count labels from
 * player data. The mediator reads these fields and wires their click events.
 */
using UnityEngine;
using DG.Tweening;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;

using I2.Loc;
using VellaDor.Big;

namespace VellaDor.Zombie.UI
{
    public class LuckyWheelOverviewView : strange.extensions.mediation.impl.View
    {
        [Inject]
        public ISaveGame saveGame { get; set; }

        public GameObject offerReadyObj;
        public GameObject offerNotReadyObj;

        public tk2dTextMesh lbTitle;
        public tk2dTextMesh lbOfferNotReadyCountDown;
        public tk2dTextMesh lbOfferReadyCountDown;
        public tk2dTextMesh lbSpineRemain;
        public tk2dUIItem btnGetOneLucky;
        public tk2dUIItem btnUseSpin;
        public tk2dUIItem btnBuyWithDiamonds;
        public tk2dTextMesh priceText;
        public tk2dTextMesh lbWatchAd;

        /// <summary>
        /// Both branches set the same title. When spins remain, the count is shown as "X" plus the
        /// number, for example "X3".
        /// </summary>
        public void Init(IPlayerData playerData)
        {
            var useTimeCount = saveGame.Load<bool>("data.alley?tag=AOG");

            if (playerData.Detail.luckySpinRemain > 0)
            {
                lbTitle.text = ScriptLocalization.Get("TID_LUCKYWHEEL_1");
                lbSpineRemain.text = "X" + playerData.Detail.luckySpinRemain.ToString();
            }
            else
            {
                // With no spins left, the count label is cleared and the use-spin sprite drops to
                // half alpha. The IconMove sprite is restored to full alpha from the 0.2 set in
                // the mediator's OnRegister.
                lbTitle.text = ScriptLocalization.Get("TID_LUCKYWHEEL_1");
                lbSpineRemain.text = string.Empty;
                btnUseSpin.GetComponent<tk2dBaseSprite>().color = new Color(1, 1, 1, 0.5f);
                var iconMoveSprite = btnGetOneLucky.transform.FindChild("IconMove").GetComponent<tk2dSprite>();

                iconMoveSprite.color = new Color(1f, 1f, 1f, 1f);

            }
        }
    }
}
