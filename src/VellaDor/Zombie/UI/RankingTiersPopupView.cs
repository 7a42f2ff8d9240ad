/*
 * View of the ranking popup. It slides itself in and out along x with DOTween and fills the header
 * from player data. Apear marks the mediator as the current popup and then calls Init. Disapear
 * hands control back by showing the season battle popup while this one slides away.
 */
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Battle;
using VellaDor.Utils;
using UnityEngine;
using DG.Tweening;

namespace VellaDor.Zombie.UI
{
    public class RankingTiersPopupView : strange.extensions.mediation.impl.View
    {
        public tk2dUIToggleButtonGroup toggleGroupButton;
        public tk2dUIItem backButton;
        public tk2dUIItem btnCurrentRank;
        public tk2dUIScrollableArea rankingCollection;
        public tk2dUIScrollableArea rankingTierCollection;
        public tk2dTextMesh txtTime;
        public tk2dTextMesh playerName;
        public tk2dTextMesh totalStar;
        public tk2dTextMesh yourRank;
        public tk2dTextMesh txtHeader;
        public GameObject loading;
        public tk2dSprite iconLoading;
        public tk2dTextMesh txtLeagueRank;
        public tk2dSprite iconRank;
        public GameObject cellRankingElement;
        public GameObject cellRankingTierElement;

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        public ButtonClickSignal clickSignal { get; set; }
        public bool IsEnable { get; set; }

        /// <summary>
        /// Starts from a fixed spot, eases out to x = -70 over 0.5 s and deactivates only when the
        /// tween completes. The season battle popup is shown right away, not after the slide.
        /// </summary>
        public void Disapear()
        {
            transform.localPosition = new Vector3(0f, 1.7f, 0f);

            transform.DOMoveX(-70f, 0.5f).SetEase(Ease.InBack).OnComplete(() => gameObject.SetActive(false));
            SeasonBattlePopupMediator sbp = ServiceLocator.Get<SeasonBattlePopupMediator>();
            sbp.view.Apear(true);
        }

        /// <summary>
        /// Enters from x = -70 after a 0.5 s delay, the same length as Disapear's slide.
        /// </summary>
        public void Apear()
        {
            gameObject.SetActive(true);
            transform.localPosition = new Vector3(-70f, 1.7f, 0f);
            transform.localScale = Vector3.one;
            transform.DOMoveX(0f, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);

            // The mediator must have registered itself in ServiceLocator in OnRegister before this
            // lookup.
            popupController.currentPopup = ServiceLocator.Get<RankingTiersPopupMediator>();

            Init();
        }

        public void Init()
        {
            // leagueId is 1-based: it names the icon directly and indexes the league table at
            // leagueId - 1, so league 1 reads entry 0.
            iconRank.SetSprite("icon_rank_" + playerData.Detail.leagueId.ToString());

            var leagueRawData = ConfigReader.ReadLeagueInfoData().dataArray[playerData.Detail.leagueId - 1];
            txtLeagueRank.text = leagueRawData.Name + " ranking";

            yourRank.text = playerData.Detail.currentRank.ToString();
            txtHeader.text = playerData.Detail.seasonNameHeader;
            totalStar.text = getTotalStar().ToString();

            // An unset name (it reads "empty") is replaced with a default, both on screen and in the
            // player data.
            if (playerData.Detail.playerName == "empty")
            {
                playerName.text = "Amanda";
                playerData.Detail.playerName = "Amanda";
            }
            else
            {
                playerName.text = playerData.Detail.playerName;
            }
            txtTime.text = BattleModePopupMediator.currentTime;
            // Opens on the leaderboard tab, scrolled to the top.
            toggleGroupButton.SelectedIndex = 0;
            rankingCollection.contentContainer.transform.localPosition = new Vector3(0, 0, 0.8f);
        }

        /// <summary>
        /// Same star sum as the mediator's getTotalStar.
        /// </summary>
        public int getTotalStar()
        {
            int count = playerData.Detail.seasonWaveStar.Count;
            int totalStar = 0;
            for (int i = 0; i < count; i++)
            {
                totalStar += playerData.Detail.seasonWaveStar[i];
            }
            return totalStar;
        }
    }
}
