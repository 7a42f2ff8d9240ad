/*
 * Displays one day cell of the daily reward calendar and grants that day's reward. Init fills the
 * labels and picks the icon sprite, scale and offsets from the reward type. SetActiveSomething
 * runs after the popup has decided on the fade overlay, because it reads which overlays are
 * active. TodayReward plays a chained scale animation whose last step calls GetReward, while
 * OnClosePopup kills those tweens and grants at once. The static gotReward flag, shared by all
 * cells, keeps the two paths from both granting.
 */
using VellaDor.Big;
using VellaDor.Database.Google;
using VellaDor.Utils;
using VellaDor.Zombie.Model;
using DG.Tweening;
using I2.Loc;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class DailyRewardItemView : View
    {
        public tk2dTextMesh lbOrder;
        public tk2dTextMesh lbQuantity;
        public tk2dTextMesh lbTimeRemain;
        public tk2dSprite icon;
        public UnityEngine.GameObject checkIcon;
        public UnityEngine.GameObject dotEffect;
        public UnityEngine.GameObject impossibleFade;

        [Inject] public ChangeDiamondSignal changeDiamondSignal { get; set; }
        [Inject] public OpenChestSignal openChestSignal { get; set; }
        [Inject] public IPlayerData playerData { get; set; }
        [Inject] public FogAwayActiveSignal fogAwaySignal { get; set; }
        [Inject] public IGlobalGameState gameState { get; set; }
        [Inject] public OpenMultiChestsSignal openMultiChestSignal { get; set; }


        /// <summary>
        /// GetReward reads this row's type and quantity, so Init must run before any grant.
        /// </summary>
        public DailyRewardsRawData data;
        /// <summary>
        /// Static, so every cell shares one value: it is set once any cell grants, and the popup
        /// mediator clears it before a new claim.
        /// </summary>
        public static bool gotReward;

        /// <summary>
        /// daysToGet is this cell's index minus the current claim index: 0 for today's cell,
        /// positive for later days. Example: index 5 with index 3 current gives 2, shown through
        /// the multi-day text.
        /// </summary>
        public void Init(DailyRewardsRawData data, int daysToGet, bool gotIt = false)
        {
            this.data = data;
            lbOrder.text = data.Day.ToString();
            lbQuantity.text = data.Quantity.ToString();

            checkIcon.SetActive(gotIt);
            // The remaining-time badge is hidden for claimed cells and for today's cell (daysToGet
            // 0).
            lbTimeRemain.transform.parent.gameObject.SetActive(!gotIt && daysToGet != 0);
            // Any value of 1 or less takes the single-day text.
            if (daysToGet > 1)
            {
                lbTimeRemain.text = string.Format(ScriptLocalization.Get("TID_DAILY_REWARD_TIMEREMAIN_2"), daysToGet);
            }
            else
                lbTimeRemain.text = ScriptLocalization.Get("TID_DAILY_REWARD_TIMEREMAIN_1");

            // Offsets are added to the prefab's positions rather than assigned, so they assume a
            // freshly instantiated cell.
            switch (data.REWARDTYPE)
            {
                case DailyRewardType.Diamond:
                    icon.SetSprite(IconName.Diamond);
                    icon.scale = new UnityEngine.Vector3(0.65f, 0.65f, 1);
                    break;
                case DailyRewardType.CommonChest:
                    icon.SetSprite(IconName.commonChest);
                    icon.scale = new UnityEngine.Vector3(1.3f, 1.3f, 1f);
                    icon.transform.localPosition += new UnityEngine.Vector3(0, 0.7f, 0);
                    lbQuantity.gameObject.transform.localPosition += new UnityEngine.Vector3(-1, 0, 0);
                    break;
                case DailyRewardType.RareChest:
                    icon.SetSprite(IconName.rareChest);
                    icon.scale = new UnityEngine.Vector3(1.3f, 1.3f, 1f);
                    lbQuantity.gameObject.transform.localPosition += new UnityEngine.Vector3(-1, 0, 0);
                    break;
                case DailyRewardType.LegendaryChest:
                    icon.SetSprite(IconName.legendaryChest);
                    icon.scale = new UnityEngine.Vector3(1.2f, 1.2f, 1f);
                    lbQuantity.gameObject.transform.localPosition += new UnityEngine.Vector3(-1, 0, 0);
                    break;
            }

            // Claimed cells get the same fade and label color TodayReward applies at its end, with
            // 0 instead of 0.5 as the second fade argument.
            if (gotIt)
            {
                icon.gameObject.transform.DoFadeIncludeChildren(0.5f, 0, 0);
                lbOrder.color = new UnityEngine.Color32(24, 131, 14, 255);
            }
        }

        /// <summary>
        /// Reads overlay state, so the caller must decide whether impossibleFade stays active
        /// before calling this.
        /// </summary>
        public void SetActiveSomething()
        {
            if (impossibleFade.activeSelf)
            {
                lbTimeRemain.transform.parent.gameObject.SetActive(false);
            }

            // Checked after the line above may have hidden the badge, so faded cells get no shift;
            // a cell still showing the badge has its icon moved down 2.3 and scaled to 90%.
            if (lbTimeRemain.transform.parent.gameObject.activeSelf)
            {
                icon.transform.localPosition += new UnityEngine.Vector3(0, -2.3f, 0);
                icon.transform.localScale *= 0.9f;
            }
        }

        public void TodayReward()
        {
            // The starting scale is captured so the later step can return to it exactly.
            var scaleValue = icon.transform.localScale;
            // Steps run in sequence, about 1.33 s in all. The icon grows to 1.2x in 0.33 s. The
            // check mark pops from 0.5 to 1.2 in 0.5 s. Then the check settles and the icon
            // shrinks back together in 0.5 s, and only then is the reward granted.
            icon.transform.DOScale(scaleValue * 1.2f, 0.33f).OnComplete(delegate
           {
               checkIcon.SetActive(true);
               checkIcon.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 0.5f);
               dotEffect.SetActive(true);
               checkIcon.transform.DOScale(UnityEngine.Vector3.one * 1.2f, 0.5f).SetEase(Ease.OutBack).OnComplete(() =>
               {
                   checkIcon.transform.DOScale(UnityEngine.Vector3.one, 0.5f);

                   icon.transform.DOScale(scaleValue, 0.5f).OnComplete(() =>
                   {
                       icon.gameObject.transform.DoFadeIncludeChildren(0.5f, 0.5f, 0);

                       lbOrder.color = new UnityEngine.Color32(24, 131, 14, 255);

                       dotEffect.SetActive(false);

                       GetReward();
                   });
               });
           });
        }

        /// <summary>
        /// Called when the popup closes: if no reward has been granted yet, the running tweens are
        /// killed and the reward is granted at once, so closing mid-animation does not lose it.
        /// </summary>
        public void OnClosePopup()
        {
            if (gotReward)
                return;

            // Killing both transforms' tweens stops the TodayReward chain before its final
            // callback can call GetReward a second time.
            icon.transform.DOKill();
            checkIcon.transform.DOKill();

            GetReward();
        }

        public void GetReward()
        {
            // Set first, so from now on OnClosePopup on any cell returns early.
            gotReward = true;
            switch (data.REWARDTYPE)
            {
                case DailyRewardType.Diamond:
                    // Diamonds go through the signal; chest rewards instead add to the player's
                    // unopened chest count and dispatch the multi-chest signal with 0.3.
                    changeDiamondSignal.Dispatch((BigDouble)data.Quantity);
                    break;
                case DailyRewardType.CommonChest:
                    playerData.OtherInfo.totalNormalChestNotOpened += data.Quantity;
                    openMultiChestSignal.Dispatch(0.3f);
                    break;
                case DailyRewardType.RareChest:
                    playerData.OtherInfo.totalRareChestNotOpened += data.Quantity;
                    openMultiChestSignal.Dispatch(0.3f);
                    break;
                case DailyRewardType.LegendaryChest:
                    playerData.OtherInfo.totalLegendaryChestNotOpened += data.Quantity;
                    openMultiChestSignal.Dispatch(0.3f);
                    break;
            }

            // Advances the claim index and stamps the time in ticks; the popup mediator compares
            // whole-day counts of this stamp to decide whether today is already claimed.
            playerData.Detail.currentDailyReward++;
            playerData.Detail.lastTimeGetDailyReward = AlleyDateTime.NowTicks();
        }
    }
}
