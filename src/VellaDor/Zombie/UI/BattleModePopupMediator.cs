/*
 * Runs the battle-mode popup: it registers itself for global lookup, wires the view's buttons, and
 * each open shows a loading overlay and dispatches the leaderboard push signal. The reply comes
 * back as one of two dispatcher events: pushUserDataSuccess either lays out the panel through Init
 * or, when checkPush is set, moves to a season reward popup, while noCallBack shows an offline
 * layout. Init picks one of three states from playerData (locked below wave 30, season over,
 * season running), and the isChangeView and checkShowNoti flags it leaves set decide what the
 * rank-battle button does next.
 */
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using UnityEngine;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Service.Server;
using VellaDor.Zombie.Battle;
using DG.Tweening;
using System;

namespace VellaDor.Zombie.UI
{
    /// <summary>
    /// The popup dictionary and ServiceLocator both hold this instance, and the view reaches it
    /// only through ServiceLocator.
    /// </summary>
    public class BattleModePopupMediator : EventMediator, IPopupView
    {
        [Inject]
        public BattleModePopupView view{ get; set; }

        [Inject]
        public IPopupController popupController{ get; set; }

        [Inject]
        public IPlayerData playerData {get; set;}

        [Inject]
        public ButtonController buttonController { get; set; }
        
        [Inject]
        public IGlobalGameState globalGameState { get; set; }

        [Inject]
        public PushLeaderboardSignal pushLeaderboardSignal { get; set; }

        /// <summary>
        /// Tick count taken at registration; the previous-day action moves it back by one day.
        /// </summary>
        private long totalTick;
        /// <summary>
        /// True only after Init found a running season; OnBtnRankBattleClick enters the season flow
        /// only while it is set.
        /// </summary>
        private bool isChangeView;
        /// <summary>
        /// Seconds left in the running season, stored by CheckTick and formatted by Init.
        /// </summary>
        private long timedelay;
        /// <summary>
        /// Static copy of the last season countdown text written by Init, readable without a
        /// mediator reference.
        /// </summary>
        public static string currentTime;
        /// <summary>
        /// Routes the next PushAllLeaderboardSuccessful event: false lays out the panel through
        /// Init, true opens the season reward flow. Open and InitNewPopup clear it; the collect
        /// action and the owed-reward branch of the rank button set it.
        /// </summary>
        private bool checkPush;
        private bool checkClick;
        /// <summary>
        /// Set by Init and cleared by InitNoCallBack, so the wait-for-next-season note appears only
        /// after a successful server reply.
        /// </summary>
        private bool checkShowNoti;

        public override void OnRegister()
        {
            // Same y offset that the view's Apear and Disapear use, so the slide tweens stay on
            // one line.
            gameObject.transform.localPosition = new Vector3(0, 1.7f, 0);
            // Register Global Access
            this.popupController.PopupDict.Add(GamePopup.BattleMode, this);
            VellaDor.Utils.ServiceLocator.Set<BattleModePopupMediator>(this);

            // Up handlers act; down handlers only hide a battle button's flash highlight while it
            // is pressed.
            view.btnClose.OnUp += OnBtnCloseClick;
            view.btnNormalBattle.OnUp += OnBtnNormalBattleClick;
            view.btnNormalBattle.OnDown += OnBtnNormalBattleDownClick;
            view.btnRankBattle.OnUp += OnBtnRankBattleClick;
            view.btnRankBattle.OnDown += OnBtnRankBattleDownClick;
            view.btnCollect.OnUp += OnBtnCollectClick;
            totalTick = AlleyDateTime.UtcNowTicks();

            // These two events are the replies to pushLeaderboardSignal: success leads to Init or
            // the reward flow, NoCallBack to the offline layout.
            dispatcher.AddListener(GameEvent.PushAllLeaderboardSuccessful, pushUserDataSuccess);
            dispatcher.AddListener(GameEvent.NoCallBack, noCallBack);
            // The day-shift and server-time buttons start hidden.
            view.btnNextDay.gameObject.SetActive(false);
            view.btnPreviousDay.gameObject.SetActive(false);
            view.btnUpdateTimeServer.gameObject.SetActive(false);
        }

        public void OnBtnCloseClick()
        {
            this.popupController.CloseCurrentPopup(true);
        }

        public void OnBtnNextDayClick()
        {
            testBanner ();
        }

        public void OnBtnPreviousDayClick()
        {
            // Moves both clocks back one day. currentTime counts seconds (86400 per day), so
            // Init's timeRemain grows by 86400, for example from 3600 to 90000, which then reads
            // "1D 1H".
            totalTick -= ZombieGameConstant.TicksPerDay;
            playerData.Detail.currentTime = playerData.Detail.currentTime - 86400;
            Init();
        }

        public void OnBtnUpdateTimeServerClick()
        {
            updateTimeServer ();
        }

        public void OnBtnChangeBannerClick(){
            testBanner ();
        }

        /// <summary>
        /// On success, InitNewPopup repeats the leaderboard push, and that push's reply event hides
        /// the loading overlay again.
        /// </summary>
        void updateTimeServer(){
            view.loading.SetActive (true);
            new UpdateServerTime ().Send ().Success (response =>
            {
                InitNewPopup ();
            });
        }

        /// <summary>
        /// Turns a season name into a sprite name. It strips '*', spaces and apostrophes from both
        /// ends only, lowercases, then replaces inner spaces with hyphens, so "*Heat Wave'" becomes
        /// "heat-wave".
        /// </summary>
        string convertNameToSpriteName(string name){
            char[] trimchars = {'*', ' ', '\''};
            name = name.Trim(trimchars).ToLower().Replace(" ", "-");
            return name;
        }

        /// <summary>
        /// Advances background one step through a fixed cycle of banner constants and shows the
        /// matching sprite, wrapping from BackToDrool back to DefaultBanner. Sprite numbers do not
        /// follow the cycle order: ZombieCarnival shows mode_6 before NewYearBlowout shows mode_5.
        /// A background that matches no constant is left unchanged.
        /// </summary>
        void testBanner(){
            if (playerData.Detail.background.Equals (ZombieGameConstant.DefaultBanner)) {
                playerData.Detail.background = ZombieGameConstant.HalloweeenBanner;
                view.imgBattleMode.SetSprite ("mode_2");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.HalloweeenBanner)) {
                playerData.Detail.background = ZombieGameConstant.TurkeyBanner;
                view.imgBattleMode.SetSprite ("mode_3");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.TurkeyBanner)) {
                playerData.Detail.background = ZombieGameConstant.SantaSlay;
                view.imgBattleMode.SetSprite ("mode_4");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.SantaSlay)) {
                playerData.Detail.background = ZombieGameConstant.ZombieCarnival;
                view.imgBattleMode.SetSprite ("mode_6");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.ZombieCarnival)) {
                playerData.Detail.background = ZombieGameConstant.NewYearBlowout;
                view.imgBattleMode.SetSprite ("mode_5");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.NewYearBlowout)) {
                playerData.Detail.background = ZombieGameConstant.LuckOfTheDieRish;
                view.imgBattleMode.SetSprite ("mode_7");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.LuckOfTheDieRish)) {
                playerData.Detail.background = ZombieGameConstant.AprilFoolSlay;
                view.imgBattleMode.SetSprite ("mode_8");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.AprilFoolSlay)) {
                playerData.Detail.background = ZombieGameConstant.MotherDayMonster;
                view.imgBattleMode.SetSprite ("mode_9");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.MotherDayMonster)) {
                playerData.Detail.background = ZombieGameConstant.JuneBugHunt;
                view.imgBattleMode.SetSprite ("mode_10");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.JuneBugHunt)) {
                playerData.Detail.background = ZombieGameConstant.IndependenceDay;
                view.imgBattleMode.SetSprite ("mode_11");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.IndependenceDay)) {
                playerData.Detail.background = ZombieGameConstant.Heatwave;
                view.imgBattleMode.SetSprite ("mode_12");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.Heatwave)) {
                playerData.Detail.background = ZombieGameConstant.BackToDrool;
                view.imgBattleMode.SetSprite ("mode_13");
            } else if (playerData.Detail.background.Equals (ZombieGameConstant.BackToDrool)) {
                playerData.Detail.background = ZombieGameConstant.DefaultBanner;
                view.imgBattleMode.SetSprite ("mode_1");
            }
        }

        public void OnBtnNormalBattleDownClick()
        {
            view.flashNomal.SetActive (false);
        }

        /// <summary>
        /// Runs when the leaderboard push succeeds. With checkPush clear it only lays out the
        /// panel. With checkPush set and a previous season (oldSeasonId non-zero), it opens the
        /// up-rank reward popup when leagueId rose above oldLeagueId and the plain rank reward
        /// popup otherwise.
        /// </summary>
        public void pushUserDataSuccess(){
            view.loading.SetActive (false);
            if (checkPush) {
                if (playerData.Detail.oldSeasonId != 0) {
                    if (playerData.Detail.leagueId > playerData.Detail.oldLeagueId) {
                        ServiceLocator.Get<SeasonUpRankRewardPopupMediator> ().getCurrentRank ();
                    } else {
                        ServiceLocator.Get<SeasonRankRewardPopupMediator> ().getCurrentRank ();
                    }
                } else {
                    // With no old season, a 500-diamond record is appended. If both lists then
                    // have equal counts, a new season entry is appended and marked uncollected: 2
                    // seasons and 1 record become 2 and 2, then 3 and 2.
                    playerData.Detail.totalDiamonds.Add (500);

                    if (playerData.Detail.totalSeasons.Count == playerData.Detail.totalDiamonds.Count) {
                        playerData.Detail.totalSeasons.Add (true);
                        playerData.Detail.lastSeasonCollectReward = false;
                    }
                    ServiceLocator.Get<SeasonBattlePopupMediator> ().view.Apear (true);
                    view.Disapear (-70);
                }
                view.Disapear (70);
            } else {
                view.form.SetActive (true);
                Init ();
            }
        }
        /// <summary>
        /// Reply when the push got no server answer: hides loading and shows the offline layout.
        /// </summary>
        public void noCallBack(){
            view.loading.SetActive (false);
            view.form.SetActive (true);
            InitNoCallBack ();
        }
        public void OnBtnRankBattleDownClick()
        {
            view.flashRank.SetActive (false);
        }

        public void OnBtnNormalBattleClick()
        {
            view.flashNomal.SetActive(true);
            // Wins reaching ConfigReader.TotalWave() leave no wave to play, so the finish popup
            // opens instead. Otherwise BattleReady slides in and this popup slides out toward
            // x=70.
            if (playerData.Detail.totalOfWinningBattle >= ConfigReader.TotalWave ()) {
                popupController.Open (GamePopup.FinishAllBattle);
            } else {
                ServiceLocator.Get<BattleReadyPopupMediator> ().Apear ();
                view.Disapear (70);
            }
        }
        /// <summary>
        /// Unity calls this each frame; scaling by deltaTime spins the loading icon at 500 degrees
        /// per second at any frame rate.
        /// </summary>
        void Update(){
            view.iconLoading.transform.Rotate (Vector3.forward, 500 * Time.deltaTime);
        }

        public void OnBtnRankBattleClick()
        {
            // Outside a running season, players at wave 30 or beyond get the wait-for-next-season
            // note, but only after Init has run (checkShowNoti).
            if (isChangeView) {
                view.flashRank.SetActive(true);
            } else {
                if(playerData.Detail.totalOfWinningBattle + 1 >= 30 && checkShowNoti){
                    ShowNotification (view.btnCollect.transform.position);
                }
            }
            Debugger.Log (  "User ID : " + SystemInfo.deviceUniqueIdentifier);
            Debugger.Log ( "User ID 2: " + playerData.OtherInfo.PlayerID);

            Debug.Log("Total Season : " + playerData.Detail.totalSeasons.Count.ToString ());
            Debug.Log("Total Diamond : " + playerData.Detail.totalDiamonds.Count.ToString ());

            // The flag is cleared and then set again by the next check, so the block below depends
            // only on the wave and isChangeView; the first branch clears it once more before
            // pushing.
            playerData.Detail.isPushScore = false;
            if (!playerData.Detail.isPushScore) {
                playerData.Detail.isPushScore = true;
                // Season play needs wins + 1 >= 30 (that is, 29 wins) and a running season.
                if (playerData.Detail.totalOfWinningBattle + 1 >= 30 && isChangeView) {
                    // More season entries than diamond records, with the reward flag set, means a
                    // reward is still owed. The leaderboard is pushed with checkPush set so
                    // pushUserDataSuccess opens a reward popup.
                    if (playerData.Detail.totalSeasons.Count > playerData.Detail.totalDiamonds.Count && playerData.Detail.lastSeasonCollectReward) {
                        playerData.Detail.isPushScore = false;
                        view.loading.SetActive (true);
                        checkPush = true;
                        pushLeaderboardSignal.Dispatch ();
                    } else if (playerData.Detail.lastSeasonCollectReward) {
                        playerData.Detail.lastSeasonCollectReward = false;
                        playerData.Detail.totalSeasons.Add (true);
                        playerData.Detail.currentSeasonWave = 1;
                        playerData.Detail.currentChooseWave = 1;
                        playerData.Detail.seasonWaveStar = new List<int> ();
                        playerData.Detail.listTotalRewards = new List<int> ();
                        ServiceLocator.Get<SeasonBattlePopupMediator> ().view.Apear (true);
                        view.Disapear (-70);
                    } else {
                        // Otherwise a season entry is added only when the counts are equal, so
                        // entering the same season again does not append twice.
                        if (playerData.Detail.totalSeasons.Count == playerData.Detail.totalDiamonds.Count) {
                            playerData.Detail.totalSeasons.Add (true);
                            playerData.Detail.lastSeasonCollectReward = false;
                        }
                        ServiceLocator.Get<SeasonBattlePopupMediator> ().view.Apear (true);
                        view.Disapear (-70);
                    }
                }
            }
        }

        /// <summary>
        /// Collect reuses the push path with checkPush set, so the success event opens the reward
        /// popups instead of laying out the panel again.
        /// </summary>
        public void OnBtnCollectClick()
        {
            playerData.Detail.isPushScore = false;
            checkPush = true;
            pushLeaderboardSignal.Dispatch ();
        }

        public void Close ()
        {
            PopupController.CloseWithAnimate(transform);
            buttonController.OpenAllButton (true);
        }

        /// <summary>
        /// Shows the popup in its waiting state: loading on, rank panel hidden, rank button
        /// disabled and checkPush cleared. The reply to the final push then lays out the panel
        /// through Init or InitNoCallBack. The header shows the next wave, so 29 wins read 30.
        /// </summary>
        public void Open()
        {
            gameObject.SetActive (true);
            PopupController.OpenWithAnimate (transform);
                playerData.Detail.isPushScore = false;
            view.objRank.SetActive (false);
            view.loading.SetActive (true);
                checkPush = false;
                view.btnRankBattle.enabled = false;
                view.form.SetActive (true);
                view.lblCurrentWave.text = string.Format(I2.Loc.ScriptLocalization.Get ("TID_POPUP_BATTLE_READY_HEADER"), playerData.Detail.totalOfWinningBattle + 1);
                pushLeaderboardSignal.Dispatch ();
        }

        /// <summary>
        /// Same waiting-state reset and push as Open, without activating or animating; the view's
        /// Apear and the server-time refresh call it.
        /// </summary>
        public void InitNewPopup(){
            view.loading.SetActive (true);
            playerData.Detail.isPushScore = false;
            checkPush = false;
            
            view.btnRankBattle.enabled = false;
            view.objRank.SetActive (false);
            view.form.SetActive (true);
            pushLeaderboardSignal.Dispatch ();
        }

        /// <summary>
        /// Sums the per-wave star counts of the current season; an empty list gives 0.
        /// </summary>
        public int getTotalStar(){
            int totalWave = playerData.Detail.seasonWaveStar.Count;
            int countAllStar = 0;
            for(int i = 0; i < totalWave; i++){
                countAllStar += playerData.Detail.seasonWaveStar [i];
            }
            return countAllStar;
        }
        
        public GamePopup Name
        {
            get
            {
                return GamePopup.BattleMode;
            }
        }

        /// <summary>
        /// Converts the current AlleyDateTime tick count into a fractional number of days.
        /// </summary>
        double GetCurrentDay()
        {
            return System.TimeSpan.FromTicks(VellaDor.Utils.AlleyDateTime.UtcNowTicks()).TotalDays;
        }

        /// <summary>
        /// Offline layout: the same locked look as below wave 30 but with a server-error message.
        /// isChangeView and checkShowNoti are both cleared, so the rank button neither enters a
        /// season nor shows the note.
        /// </summary>
        public void InitNoCallBack ()
        {
            view.objRank.SetActive (true);
            Debug.Log ("Season1_" + getTotalStar ().ToString ());
            checkShowNoti = false;
            view.btnRankBattle.enabled = true;
            view.btnNormalBattle.enabled = true;
            view.btnCollect.enabled = true;
            view.flashRank.SetActive (false);
            view.lblCurrentWave.text = string.Format(I2.Loc.ScriptLocalization.Get ("TID_POPUP_BATTLE_READY_HEADER"), playerData.Detail.totalOfWinningBattle + 1);
                        view.btnCollect.gameObject.SetActive (false);
                        view.imgBattleModeBlack.gameObject.SetActive (true);
                        view.lblLock.text = "Can not connect to server";
                        view.lockSeason.gameObject.SetActive (true);
                        view.imgBattleMode.gameObject.SetActive (false);
                        view.lblTime.gameObject.SetActive (false);
                        view.titleShowdown.gameObject.SetActive (false);
                        view.nextSeason.SetActive (false);
                        isChangeView = false;
                        view.imgOffSeason.color = new Color (1f, 1f, 1f, 0f);
        }

        /// <summary>
        /// Whole seconds from 1970-01-01 to date, with the tick difference truncated; the date's
        /// Kind is not consulted. One day after the epoch gives 86400.
        /// </summary>
        private long UnixTimestampFromDateTime(DateTime date)
        {
            long unixTimestamp = date.Ticks;
            DateTime epoch = new DateTime(1970, 1, 1);
            unixTimestamp = (unixTimestamp - epoch.Ticks);
            unixTimestamp /= TimeSpan.TicksPerSecond;
            return unixTimestamp;
        }

        /// <summary>
        /// Lays out the rank panel after a successful push. timeRemain is nextTime minus
        /// currentTime, in seconds. The three states are locked below wave 30, season over when
        /// seasonId is -1, and season running otherwise; each one sets isChangeView.
        /// </summary>
        public void Init ()
        {
            view.objRank.SetActive (true);
            Debug.Log ("Season1_" + (getTotalStar ()).ToString ());
            view.btnRankBattle.enabled = true;
            view.btnNormalBattle.enabled = true;
            view.btnCollect.enabled = true;
            checkShowNoti = true;
            view.titleShowdown.gameObject.SetActive (true);
            long timeRemain = playerData.Detail.nextTime - playerData.Detail.currentTime;
            view.flashRank.SetActive(false);
            view.lblCurrentWave.text = string.Format(I2.Loc.ScriptLocalization.Get ("TID_POPUP_BATTLE_READY_HEADER"), playerData.Detail.totalOfWinningBattle + 1);
            // Locked: the dark image and lock sprite replace the banner, and OnEndSeason is
            // dispatched.
            if (playerData.Detail.totalOfWinningBattle + 1 < 30) {
                view.lblLock.text = "UNLOCK AT FORTRESS DEFENSE WAVE 30";
                view.btnCollect.gameObject.SetActive (false);
                view.imgBattleModeBlack.gameObject.SetActive (true);
                view.lockSeason.gameObject.SetActive (true);
                view.imgBattleMode.gameObject.SetActive (false);
                view.lblTime.gameObject.SetActive (false);
                view.nextSeason.SetActive (false);
                isChangeView = false;
                view.imgOffSeason.color = new Color (1f, 1f, 1f, 0f);
                dispatcher.Dispatch (GameEvent.OnEndSeason);
            } else {
                // A seasonId of -1 marks no running season: the off-season image shows, and the
                // next-season countdown appears only while timeRemain is positive.
                if (playerData.Detail.seasonId == -1) {
                    dispatcher.Dispatch (GameEvent.OnEndSeason);
                    // Season End
                    if (!playerData.Detail.lastSeasonCollectReward) {
                        playerData.Detail.lastSeasonCollectReward = true;
                        view.btnCollect.gameObject.SetActive (true);
                    }

                    // This count check sets the final collect-button visibility, overriding the
                    // activation just above. The button shows only when there are more season
                    // entries than diamond records, meaning a season reward is uncollected.
                    if (playerData.Detail.totalSeasons.Count == playerData.Detail.totalDiamonds.Count || playerData.Detail.totalSeasons.Count < playerData.Detail.totalDiamonds.Count) {
                        view.btnCollect.gameObject.SetActive (false);
                    } else {
                        view.btnCollect.gameObject.SetActive (true);
                    }

                    view.titleShowdown.SetSprite ("mode_1_title");
                    view.titleShowdown.gameObject.SetActive (false);
                    view.imgOffSeason.color = new Color (1f, 1f, 1f, 1f);
                    view.imgBattleModeBlack.gameObject.SetActive (true);
                    view.lockSeason.gameObject.SetActive (false);
                    view.imgBattleMode.gameObject.SetActive (false);
                    view.lblTime.gameObject.SetActive (false);
                    view.nextSeason.SetActive (true);
                    isChangeView = false;
                    if (timeRemain > 0) {
                        view.txtTimeRemain.text = SetTimeRemaining (timeRemain);
                    } else {
                        view.nextSeason.SetActive (false);
                    }
                } else {
                    // Running season: CheckTick picks the banner sprites and stores timeRemain in
                    // timedelay, which the countdown below formats.
                    CheckTick (timeRemain);
                    isChangeView = true;
                    view.flashRank.SetActive (true);
                    // isChangeVer forces the collected flag on, and a set flag dispatches
                    // OnNewSeason.
                    if (playerData.Detail.isChangeVer) {
                        playerData.Detail.lastSeasonCollectReward = true;
                    }
                    if (playerData.Detail.lastSeasonCollectReward) {
                        dispatcher.Dispatch (GameEvent.OnNewSeason);
                    }
                    view.imgOffSeason.color = new Color (1f, 1f, 1f, 0f);
                    view.btnCollect.gameObject.SetActive (false);
                    view.imgBattleModeBlack.gameObject.SetActive (false);
                    view.lockSeason.gameObject.SetActive (false);
                    view.imgBattleMode.gameObject.SetActive (true);
                    view.lblTime.gameObject.SetActive (true);
                    view.nextSeason.SetActive (false);
                        Debug.Log ("day time delay : " + timedelay);
                        currentTime = SetTimeRemaining(timedelay);
                        view.txtTime.text = SetTimeRemaining (timedelay);
                }
            }
        }

        /// <summary>
        /// Maps the banner, read through SignalManager's playerData, to a banner sprite; any
        /// unlisted value, DefaultBanner included, falls back to mode_1 with its title. For every
        /// non-default banner the title sprite is derived from curSeasonName, which replaces the
        /// fallback title when the banner was unlisted.
        /// </summary>
        void CheckTick(long ti){
            string banner = ServiceLocator.Get<SignalManager> ().playerData.Detail.banner;
            if(banner == ZombieGameConstant.HalloweeenBanner){
                view.imgBattleMode.SetSprite ("mode_2");
            }else if(banner == ZombieGameConstant.TurkeyBanner){
                view.imgBattleMode.SetSprite ("mode_3");
            }else if(banner == ZombieGameConstant.SantaSlay){
                view.imgBattleMode.SetSprite ("mode_4");
            }else if(banner == ZombieGameConstant.NewYearBlowout){
                view.imgBattleMode.SetSprite ("mode_5");
            }else if(banner == ZombieGameConstant.ZombieCarnival){
                view.imgBattleMode.SetSprite ("mode_6");
            }else if(banner == ZombieGameConstant.LuckOfTheDieRish){
                view.imgBattleMode.SetSprite ("mode_7");
            }else if(banner == ZombieGameConstant.AprilFoolSlay){
                view.imgBattleMode.SetSprite ("mode_8");
            }else if(banner == ZombieGameConstant.MotherDayMonster){
                view.imgBattleMode.SetSprite ("mode_9");
            }else if(banner == ZombieGameConstant.JuneBugHunt){
                view.imgBattleMode.SetSprite ("mode_10");
            }else if(banner == ZombieGameConstant.IndependenceDay){
                view.imgBattleMode.SetSprite ("mode_11");
            }else if(banner == ZombieGameConstant.Heatwave){
                view.imgBattleMode.SetSprite ("mode_12");
            }else if(banner == ZombieGameConstant.BackToDrool){
                view.imgBattleMode.SetSprite ("mode_13");
            }else{
                view.imgBattleMode.SetSprite ("mode_1");
                view.titleShowdown.SetSprite ("mode_1_title");
            }

            if (banner != ZombieGameConstant.DefaultBanner) {
                view.titleShowdown.SetSprite (convertNameToSpriteName(ServiceLocator.Get<SignalManager> ().playerData.Detail.curSeasonName));
            }

            timedelay = ti;
            view.lblShowDown.text = "Showdown " + playerData.Detail.seasonId.ToString();
                
        }

        /// <summary>
        /// Floats a note above a position. Earlier tweens are killed and the note restarts at full
        /// scale, then shrinks to half over 1.5 s with an InBack ease and hides on completion,
        /// while a second tween lifts it to local y 12 after 1 s.
        /// </summary>
        void ShowNotification(Vector2 position){
            view.note.GetComponent<tk2dTextMesh> ().text = "Please wait for the next season \ncoming up soon";
            // x is fixed at 0; only the caller's y is used, raised by 7.5 units.
            view.note.transform.position = (Vector2)new Vector2(0, position.y + 7.5f);
            view.note.SetActive (true);
            view.note.transform.DOKill ();
            view.note.transform.localScale = Vector3.one;
            view.note.transform.DOScale (Vector3.one * 0.5f, 1.5f).SetEase (Ease.InBack).OnComplete (() => 
            {
                view.note.SetActive (false);
            });
            view.note.transform.DOLocalMoveY (12f, 1f, false).SetDelay (1f);
        }

        /// <summary>
        /// Formats a time given in days. Subtracting 0.000001 day (about 0.09 s) keeps exact
        /// boundaries below the next unit, so 1.0 reads "23H" and 2.5 reads "2D 11H"; under an hour
        /// only minutes are shown.
        /// </summary>
        public string SetTimeRemain(double timeRemain){
            string result = string.Empty;
            TimeSpan t = TimeSpan.FromDays (timeRemain - 0.000001f);
            if (t.TotalDays >= 1f) {
                result = t.Days + "D " + t.Hours + "H";
            } else if (t.TotalHours >= 1f) {
                result = t.Hours + "H";
            } else {
                result = t.Minutes + "Min";
            }
            return result;
        }
        /// <summary>
        /// Formats seconds. hours holds whole days, minutes the remaining hours, seconds the
        /// remaining minutes and milliseconds the leftover seconds. With integer division, 90061
        /// gives "1D 1H", 3700 gives "1H 1M" and 125 gives "2M". Anything under 60, or negative,
        /// gives "less 1m".
        /// </summary>
        public string SetTimeRemaining(long timeRemain){
            string result = string.Empty;
            // The integer division happens before the conversion to double, so days is always
            // whole.
            double days = timeRemain / (60 * 60 * 24);
            long hours = (timeRemain / (60 * 60 * 24));
            long minutes = ((timeRemain % (60 * 60 * 24)) / 3600) ;
            long seconds = ((timeRemain % (60 * 60 * 24)) % 3600 / 60);
            long milliseconds = (((timeRemain % (60 * 60 * 24)) % 3600) % 60);
            if (days >= 1) {
                result = hours.ToString () + "D " + minutes.ToString () + "H";
            } else if (minutes >= 1) {
                result = minutes.ToString () + "H " + seconds.ToString () + "M";
            } else if (seconds >= 1) {
                result = seconds.ToString () + "M";
            } else {
                result = "less 1m";
            }
            return result;
        }
    }
}
