/*
 * Drives the ranking popup's two tabs: a leaderboard drawn by a pool of twenty recycled rows, and
 * a tier list of league blocks with their rewards. When a row scrolls out of view, it moves to the
 * opposite end and takes the next index. When a shown row reaches the last loaded user, getItems
 * requests more entries through GetLeaderboardSignal and freezes scrolling until the
 * LoadLeaderboardSuccess event arrives. The current-rank button reuses that request loop, fetching
 * until the player's score range is loaded, then places the pool on the player. The flag fields
 * decide which path each reply takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaDor.Zombie.Common;
using VellaDor.Utils;
using UnityEngine;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;
using VellaDor.Database.Google;
using VellaDor.AdConfiguration;
using Facebook.Unity;
using VellaDor.AdConfiguration.Events;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
    public class RankingTiersPopupMediator : EventMediator, IPopupView
    {
        [Inject]
        public RankingTiersPopupView view { get; set; }

        [Inject]
        public IPopupController popupController { get; set; }

        [Inject]
        public ButtonController buttonController { get; set; }

        [Inject]
        public GetLeaderboardSignal getLeaderboardSignal { get; set; }

        [Inject]
        public PushLeaderboardSignal pushLeaderboardSignal { get; set; }

        [Inject]
        public GetAllLeaderboardSignal getAllLeaderboardSignal { get; set; }

        [Inject]
        public ITotalLeaderboardData totalLeaderboardData { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        /// <summary>
        /// While false, OnScroll ignores scroll events; it is cleared while a leaderboard request
        /// is pending.
        /// </summary>
        private bool check;
        private int countElement;
        /// <summary>
        /// Leaderboard size just before a request, used to tell whether the reply added entries.
        /// </summary>
        private int beforeCount;
        private int afterCount;
        private SeasonData currentSeasonData;
        private UserData userData;
        private int countCurrentRank;
        /// <summary>
        /// Set while the current-rank button's fetch loop runs, so loadLeaderboardSuccess takes its
        /// button branch.
        /// </summary>
        private bool checkWhenClickBtn;
        /// <summary>
        /// Cleared once a reply brings no new users, which stops AddItem from asking again;
        /// ImportElement sets it back.
        /// </summary>
        private bool checkScoller;

        List<UIRankItemElementView> listItems = new List<UIRankItemElementView>();
        List<UIRankTierItemElementView> listItemsTier = new List<UIRankTierItemElementView>();
        /// <summary>
        /// World y limits: a row above MAX_Y_POS or below MIN_Y_POS has left the view and gets
        /// recycled.
        /// </summary>
        private float MAX_Y_POS = 19;
        private float MIN_Y_POS = -15;
        /// <summary>
        /// Size of the row pool; OnScroll and setPositionElement index up to MAX_ELE - 1, so the
        /// pool must be full.
        /// </summary>
        private int MAX_ELE = 20;
        /// <summary>
        /// Ten blocks of eight tier rows: one league header followed by seven reward rows.
        /// </summary>
        private int MAX_ELE_TIER = 80;
        /// <summary>
        /// Set by ImportElement; until then, choosing the first tab does not reposition the list.
        /// </summary>
        private bool checkChangeTab;

        /// <summary>
        /// Registers the popup and hooks the view's buttons, tab group and scroll area. It also
        /// listens for leaderboard replies and starts with scrolling handled and outside the button
        /// flow.
        /// </summary>
        public override void OnRegister()
        {
            popupController.PopupDict.Add(GamePopup.RankingTiers, this);
            ServiceLocator.Set<RankingTiersPopupMediator>(this);
            view.backButton.OnUp += OnBtnBackClick;
            view.btnCurrentRank.OnClick += OnBtnCurrentRankClick;
            view.toggleGroupButton.OnChange += OnTabChanged;
            view.rankingCollection.OnScroll += OnScroll;
            dispatcher.AddListener(GameEvent.LoadLeaderboardSuccess, loadLeaderboardSuccess);
            check = true;
            checkScoller = true;
            checkWhenClickBtn = false;
        }

        /// <summary>
        /// Needs ImportElement to have filled the pool first, because rows are read by direct
        /// index.
        /// </summary>
        public void OnScroll(tk2dUIScrollableArea area)
        {
            if (check)
            {
                Debug.Log("list item count : " + listItems.Count);
                // After RemoveAt(0) the pool holds MAX_ELE - 1 rows, so listItems[MAX_ELE - 2] is
                // the last row and the recycled row takes the next index; for example, rows 5..24
                // become 6..25.
                while (listItems[0].transform.position.y > MAX_Y_POS)
                {
                    UIRankItemElementView temp = listItems[0];
                    listItems.RemoveAt(0);
                    temp.Init(listItems[MAX_ELE - 2].index + 1);
                    listItems.Add(temp);
                }

                // Mirror case: the bottom row moves to the top with the index before the first;
                // for example, rows 6..25 become 5..24.
                while (listItems[MAX_ELE - 1].transform.position.y < MIN_Y_POS)
                {
                    UIRankItemElementView temp = listItems[MAX_ELE - 1];
                    listItems.RemoveAt(MAX_ELE - 1);
                    Debug.Log("list item index : " + listItems[0].index);
                    temp.Init(listItems[0].index - 1);
                    listItems.Insert(0, temp);
                }

                // After recycling, checks whether the end of the loaded list has come into view.
                AddItem();
            }
        }

        /// <summary>
        /// Requests the next page, continuing from the last loaded score, when a row's index equals
        /// totalUser and more users may still exist.
        /// </summary>
        public void AddItem()
        {
            for (int i = 0; i < listItems.Count; i++)
            {
                if (listItems[i].index == playerData.Detail.totalUser && checkScoller == true)
                {
                    getItems(playerData.Detail.listUserLeaderBoard[playerData.Detail.listUserLeaderBoard.Count - 1].score);
                }
            }
        }

        /// <summary>
        /// Fetches more when the last loaded entry scores above the given stars. Otherwise the
        /// loaded data already reaches the player's score, and the list jumps straight to the
        /// player.
        /// </summary>
        public void AddItemWhenBtnCurrentRankClick(int star)
        {
            if (playerData.Detail.listUserLeaderBoard[playerData.Detail.listUserLeaderBoard.Count - 1].score > star)
            {
                getItems(playerData.Detail.listUserLeaderBoard[playerData.Detail.listUserLeaderBoard.Count - 1].score);
            }
            else
            {
                SetCurrentScroll();
            }
        }

        /// <summary>
        /// Spins the loading icon at 500 degrees per second about the z axis; Time.deltaTime keeps
        /// the speed independent of frame rate.
        /// </summary>
        void Update()
        {
            view.iconLoading.transform.Rotate(Vector3.forward, 500f * Time.deltaTime);
        }

        /// <summary>
        /// Freezes scrolling and records the list size before dispatching, so the reply can be
        /// compared with it. The score to continue from is sent together with the "down" direction.
        /// </summary>
        public void getItems(int sco)
        {
            view.loading.SetActive(true);
            beforeCount = playerData.Detail.listUserLeaderBoard.Count;
            onStopScroll();
            getLeaderboardSignal.Dispatch(sco, "down");
        }

        public void onStopScroll()
        {
            view.rankingCollection.enabled = false;
            check = false;
        }

        /// <summary>
        /// Handles LoadLeaderboardSuccess in one of two ways, chosen by checkWhenClickBtn.
        /// </summary>
        public void loadLeaderboardSuccess()
        {
            if(!checkWhenClickBtn)
            {
                view.loading.SetActive(false);
                // The list grew past the known total, so the total and scroll length are raised
                // and scrolling resumes.
                if (playerData.Detail.totalUser < playerData.Detail.listUserLeaderBoard.Count)
                {
                    playerData.Detail.totalUser = playerData.Detail.listUserLeaderBoard.Count;
                    // Content length bang tong so cua player
                    view.rankingCollection.ContentLength = (playerData.Detail.totalUser - 2) * UIRankItemElementView.ROW_HEIGHT;
                    view.rankingCollection.enabled = true;
                    check = true;

                    // Rows whose index now exceeds the total are renumbered as totalUser + 1,
                    // totalUser + 2, and so on.
                    int countElement = 1;
                    for (int i = 0; i < MAX_ELE; i++)
                    {
                        if (listItems[i].index > playerData.Detail.totalUser)
                        {
                            listItems[i].Init(playerData.Detail.totalUser + countElement);
                            countElement++;
                        }
                    }
                }
                else
                {
                    // No new users arrived, so the end has been reached. Further fetches stop, and
                    // the length gets two extra units, as ImportElement gives small boards.
                    checkScoller = false;
                    view.rankingCollection.ContentLength = 2 + (playerData.Detail.totalUser - 2) * UIRankItemElementView.ROW_HEIGHT;
                    view.rankingCollection.enabled = true;
                    check = true;
                }
            }
            else
            {
                // Button branch: requesting continues while the last reply added entries and the
                // last loaded score still exceeds the player's stars. When either test fails, the
                // list jumps to the player. A page that adds nothing ends the loop.
                playerData.Detail.totalUser = playerData.Detail.listUserLeaderBoard.Count;
                // Content length bang tong so cua player
                view.rankingCollection.ContentLength = (playerData.Detail.totalUser - 2) * UIRankItemElementView.ROW_HEIGHT;

                if (playerData.Detail.listUserLeaderBoard.Count > beforeCount && playerData.Detail.listUserLeaderBoard[playerData.Detail.listUserLeaderBoard.Count - 1].score > playerData.Detail.totalStar)
                {
                    getItems(playerData.Detail.listUserLeaderBoard[playerData.Detail.listUserLeaderBoard.Count - 1].score);
                }
                else
                {
                    SetCurrentScroll();
                }
            }
        }

        /// <summary>
        /// Ends the button flow and restores scrolling. It then places the pool at the player's
        /// zero-based position in the loaded list, found by PlayerID; a player who is not in the
        /// list counts as position 0, which shows the top.
        /// </summary>
        public void SetCurrentScroll()
        {
            view.loading.SetActive(false);
            checkWhenClickBtn = false;
            check = true;
            view.rankingCollection.enabled = true;
            int currentStarPlayer = playerData.Detail.totalStar;
            int index = 0;
            List<ScoreData> listUserLeaderBoard = playerData.Detail.listUserLeaderBoard;

            if(listUserLeaderBoard.Exists(obj => obj.id.Equals(playerData.OtherInfo.PlayerID)))
            {
                index = listUserLeaderBoard.FindIndex(obj => obj.id.Equals(playerData.OtherInfo.PlayerID));
            }

            setPositionElement(index);
        }

        /// <summary>
        /// Picks the pool's first index and the container offset from currentRank. At 6 or less,
        /// rows 1..20 show from offset 0. In the middle, rows start at currentRank - 3 and the
        /// offset is (currentRank - 2) rows; for example, 50 in a board of 200 gives rows 47..66 at
        /// 48 * ROW_HEIGHT. Within three of the end, rows start at currentRank - 6 and the offset
        /// is (currentRank - 6) rows.
        /// </summary>
        public void setPositionElement(int currentRank)
        {
            for (int i = 0; i < MAX_ELE; i++)
            {
                if (currentRank <= 6)
                {
                    listItems[i].Init(i + 1);
                }
                else if (currentRank > 6 && currentRank <= playerData.Detail.totalUser - 3)
                {
                    listItems[i].Init(i + currentRank - 3);
                }
                else if (currentRank > playerData.Detail.totalUser - 3)
                {
                    listItems[i].Init(i + currentRank - 6);
                }
                else
                {
                    listItems[i].Init(i + currentRank - 3);
                }
            }

            if (currentRank <= 6)
            {
                view.rankingCollection.contentContainer.transform.localPosition = new Vector3(0, 0, 0.8f);
            }
            else if (currentRank > 6 && currentRank <= playerData.Detail.totalUser - 3)
            {
                view.rankingCollection.contentContainer.transform.localPosition = new Vector3(0, (currentRank - 2) * UIRankItemElementView.ROW_HEIGHT, 0.8f);
            }
            else if (currentRank > playerData.Detail.totalUser - 3)
            {
                view.rankingCollection.contentContainer.transform.localPosition = new Vector3(0, (currentRank - 6) * UIRankItemElementView.ROW_HEIGHT, 0.8f);
            }
            else
            {
                view.rankingCollection.contentContainer.transform.localPosition = new Vector3(0, (currentRank - 2) * UIRankItemElementView.ROW_HEIGHT, 0.8f);
            }
        }


        /// <summary>
        /// Starts the fetch loop toward the player's rank with scrolling disabled; the replies go
        /// to the button branch of loadLeaderboardSuccess.
        /// </summary>
        public void OnBtnCurrentRankClick()
        {
            checkWhenClickBtn = true;
            view.rankingCollection.enabled = false;
            AddItemWhenBtnCurrentRankClick(playerData.Detail.totalStar);
        }

        /// <summary>
        /// Season stars are the sum of the per-wave stars; an empty list gives 0.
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

        /// <summary>
        /// Resets the leaderboard tab to the top. It reuses the pooled rows if they exist;
        /// otherwise it creates MAX_ELE rows under the scroll container, numbered 1 to MAX_ELE.
        /// </summary>
        public void ImportElement()
        {
            checkScoller = true;
            view.rankingCollection.enabled = true;

            if (listItems.Count > 0)
            {
                for (int i = 0; i < MAX_ELE; i++)
                {
                    listItems[i].Init(i + 1);
                }
            }
            else
            {
                for (int i = 0; i < MAX_ELE; i++)
                {
                    GameObject go = GameObject.Instantiate(view.cellRankingElement, new Vector3(0, 0, 0), Quaternion.identity, view.rankingCollection.contentContainer.transform) as GameObject;
                    go.GetComponent<UIRankItemElementView>().Init(i + 1);
                    listItems.Add(go.GetComponent<UIRankItemElementView>());
                }
            }

            Debug.Log("Player Name : " + playerData.Detail.playerName);
            Debug.Log("Player Star : " + getTotalStar());

            // Boards with fewer than 100 users get two extra units of scroll length.
            if (playerData.Detail.totalUser < 100)
            {
                view.rankingCollection.ContentLength = 2 + (playerData.Detail.totalUser - 2) * UIRankItemElementView.ROW_HEIGHT;
            }
            else
            {
                view.rankingCollection.ContentLength = (playerData.Detail.totalUser - 2) * UIRankItemElementView.ROW_HEIGHT;
            }

            // From now on, choosing the first tab repositions the list.
            checkChangeTab = true;

            view.rankingCollection.contentContainer.transform.localPosition = new Vector3(0, 0, 0.8f);
        }

        /// <summary>
        /// Builds or refreshes the tier list. Slot i belongs to block i / 8: slot i % 8 == 0 is
        /// that block's league header, and the other seven slots show reward rows for league block
        /// + 1 in the current season. For example, slot 17 is row 1 of league 3.
        /// </summary>
        public void ImportTierElement()
        {
            if (listItemsTier.Count > 0)
            {
                for (int i = 0; i < MAX_ELE_TIER; i++)
                {
                    if (i%8 == 0)
                    {
                        int type = i / 8;
                        listItemsTier[i].InitLeague(type);
                    }
                    else
                    {
                        int type = i / 8;
                        int index = i % 8;
                        var seasonBattleRewardData = ConfigReader.ReadSeasonBattleRewardsData(type + 1, playerData.Detail.seasonId);
                        listItemsTier[i].Init(index, type + 1, seasonBattleRewardData);
                    }
                }
            }
            else
            {
                for (int i = 0; i < MAX_ELE_TIER; i++)
                {
                    GameObject go = GameObject.Instantiate(view.cellRankingTierElement, new Vector3(0, 0, 0), Quaternion.identity, view.rankingTierCollection.contentContainer.transform) as GameObject;
                    // Rows stack downward 5.3 units apart, starting at y = -2.5; for example, slot
                    // 8 sits at -44.9.
                    go.transform.localPosition = new Vector3(22.4f, -2.5f + i * (-5.3f), 0f);
                    if (i % 8 == 0)
                    {
                        int type = i / 8;
                        go.GetComponent<UIRankTierItemElementView>().InitLeague(type);
                    }
                    else
                    {
                        int type = i / 8;
                        int index = i % 8;
                        var seasonBattleRewardData = ConfigReader.ReadSeasonBattleRewardsData(type + 1, playerData.Detail.seasonId);
                        go.GetComponent<UIRankTierItemElementView>().Init(index, type + 1, seasonBattleRewardData);
                    }

                    listItemsTier.Add(go.GetComponent<UIRankTierItemElementView>());
                }
            }

            // 2 + 78 * 5.3 = 415.4 units, which matches the 5.3 spacing of the rows.
            view.rankingTierCollection.ContentLength = 2 + (MAX_ELE_TIER - 2) * 5.3f;
        }

        /// <summary>
        /// Also listens to the toggle group registered as RankingViewToggleGroup, which must
        /// already be in ServiceLocator when Start runs.
        /// </summary>
        void Start()
        {
            ServiceLocator.Get<RankingViewToggleGroup>().ToggleGroup.OnChange += OnTabChanged;
        }

        private void OnBtnCloseClick()
        {
            PopupController.CloseWithAnimate(transform);
            buttonController.OpenAllButton(true);
        }

        /// <summary>
        /// Back slides this popup out and brings the season battle popup back.
        /// </summary>
        private void OnBtnBackClick()
        {
            view.Disapear();
        }

        public void Close()
        {
            PopupController.CloseWithAnimate(transform);
        }

        /// <summary>
        /// Activates the object first so the open animation can play.
        /// </summary>
        public void Open()
        {
            gameObject.SetActive(true);
            PopupController.OpenWithAnimate(transform);
        }

        public GamePopup Name
        {
            get
            {
                return GamePopup.RankingTiers;
            }
        }

        /// <summary>
        /// Tab 0 shows the leaderboard from the top, but only once it has been imported. Tab 1
        /// scrolls the tier list to the player's league block, at 8 rows of 5.3 units per league;
        /// for example, league 3 gives 2 * 8 * 5.3 = 84.8.
        /// </summary>
        private void OnTabChanged(tk2dUIToggleButtonGroup obj)
        {
            if (obj.SelectedIndex == 0)
            {
                if (checkChangeTab)
                {
                    setPositionElement(0);
                }
            }
            else if(obj.SelectedIndex == 1)
            {
                view.rankingTierCollection.contentContainer.transform.localPosition = new Vector3(0, (playerData.Detail.leagueId - 1) * 8 * 5.3f, 0.8f);
            }
        }
    }
}
