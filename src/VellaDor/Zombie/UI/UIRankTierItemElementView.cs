using I2.Loc;
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Database.Google;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
    /// <summary>
    /// One row of the ranking tiers list: either a league header (its icon and name) or one rank
    /// band of a league with the diamonds it earns at the end of a season.
    /// </summary>
    public class UIRankTierItemElementView : View
    {
        static readonly string[] tierNames = { "1 - 10", "11 - 50", "51 - 100", "101 - 500", "501 - 2000", "2001 - 10000", "> 10000" };

        public GameObject header;
        public GameObject tierRow;
        public tk2dSprite leagueIcon;
        public tk2dTextMesh txtLeagueName;
        public tk2dTextMesh txtTier;
        public tk2dTextMesh txtReward;

        /// <summary>
        /// league counts from 0.
        /// </summary>
        public void InitLeague(int league)
        {
            header.SetActive(true);
            tierRow.SetActive(false);
            leagueIcon.SetSprite("icon_rank_" + (league + 1));
            txtLeagueName.text = ConfigReader.ReadLeagueInfoData().dataArray[league].Name;
        }

        /// <summary>
        /// tier counts from 1 (ranks 1 - 10) to 7 (ranks above 10000), league from 1.
        /// </summary>
        public void Init(int tier, int league, SeasonBattleRewardRawData reward)
        {
            header.SetActive(false);
            tierRow.SetActive(true);
            txtTier.text = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " " + tierNames[tier - 1];
            int[] amounts = {
                reward.Endofseasonrewards1to10amount, reward.Endofseasonrewards10to50amount, reward.Endofseasonrewards51to100amount,
                reward.Endofseasonrewards101to500amount, reward.Endofseasonrewards501to2000amount,
                reward.Endofseasonrewards2001to10000amount, reward.Endofseasonrewards10001amount };
            txtReward.text = amounts[tier - 1].ToString();
        }
    }
}
