/*
 * Keeps one player's saved state: BigDouble currencies, counters and timestamps for gameplay
 * features, room unlocks, battle and chest tallies, and a leaderboard and season block. The season
 * block sits behind properties whose getters fill in defaults, so a zero, negative or null backing
 * value reads as a usable value. Some of these getters write that default back, while others only
 * return it. The constructor seeds the gameplay fields. ToJson then builds a JSONObject from a
 * chosen set of fields and properties, reading them through those getters, so defaults and derived
 * totals such as the star sum appear in the output. ToString instead hands the whole object to
 * Newtonsoft's JsonConvert.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using VellaDor.Big;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie
{

    [Serializable]
    public class PlayerDetail
    {
        public int totalOfLosingBattle;
        public int totalOfWinningBattle;
        public int totalFriends;		
		/// <summary>
		/// The constructor sets this to an empty array, and ToJson reads its Length directly, so it
		/// must not be null when the object is serialized.
		/// </summary>
		public string[] friendIDs;
		public long lastTimeBattle;
		public long lastTimeGetDailyReward;
		public int currentDailyReward;
		public bool beingBattleBonusReward;
		public int uniqueToolBox;
		public int nextMovingRewardChest;
		public int totalCommonChestOpened;
		public int totalRareChestOpened;		
		public int totalLegendaryChestOpened;
		public int movingOnRareChestRate;
		public string seasonName;

        /// <summary>
        /// Private backing fields for the leaderboard and season properties below; only those
        /// properties expose them, and each property applies its own default rule on read.
        /// </summary>
        int _currentRank;
        int _currentNewRank;
        long _currentTime;
        long _nextTime;
        int _currentRankPlayer;
        int _totalOldStar;
        int _currentSeasonWave;
        int _currenChooseWave;
        int _totalUser;
        bool _checkLoadData;
        int _countUserWithScore;
        LeaderboadData _currentLeaderboardData;
        LeaderboadData _previousLeaderboardData;
        SeasonData _currentTotalUserData;
        int _maxScore;
        List<int> _seasonWaveStar;
        List<ScoreData> _listUserLeaderBoard;
        string _playerName;
        string _banner;
        string _background;
        string _seasonNameHeader;
        string _curSeasonName;
        string _curNewSeasonName;
        bool _lastSeasonCollectReward;
        bool _isPushScore;
        bool _checkLoadRewards;
        bool _isPushingLeaderboard;
        bool _isUpNewWave;
        bool _isChangeVer;
        bool _checkNewSeason;
        bool _isUpEffectNewWave;
        List<int> _totalDiamonds;
        List<int> _listTotalRewards;
        List<bool> _totalSeasons;
        int _leagueId;
        int _seasonId;
        int _seasonCurNewId;
        int _seasonCurNewScore;
        int _leagueNewId;
        int _seasonNewId;
        bool _isCheckSeason;

        public int currentRank { get { return _currentRank; } set { _currentRank = value; } }

        /// <summary>
        /// oldRank reads and writes _currentNewRank, and ToJson writes it under the OldRank key.
        /// </summary>
        public int oldRank { get { return _currentNewRank; } set { _currentNewRank = value; } }

        public long currentTime { get { return _currentTime; } set { _currentTime = value; } }

        public long nextTime { get { return _nextTime; } set { _nextTime = value; } }

        /// <summary>
        /// A value below 1 is rewritten to 0 on read, so a stored -3 becomes 0 and stays 0
        /// afterwards, while 1 and up pass through unchanged.
        /// </summary>
        public int currentRankPlayer { get { if (_currentRankPlayer < 1) { _currentRankPlayer = 0; } return _currentRankPlayer; } set { _currentRankPlayer = value; } }

        /// <summary>
        /// Sums seasonWaveStar on every read and stores nothing: waves holding 3, 2 and 1 stars
        /// give 6, and an empty list gives 0. Reading it creates the list when it is null, because
        /// it goes through the lazy list getter.
        /// </summary>
        public int totalStar { get { int lenSeasonWave = seasonWaveStar.Count; int totalStar = 0; for(int i=0; i < lenSeasonWave; i++) { totalStar += seasonWaveStar[i]; } return totalStar; } }

        public int totalOldStar { get { return _totalOldStar; } set { _totalOldStar = value; } }

        /// <summary>
        /// Values below 2 are stored back as 1, so 0 or -5 reads as 1, and 1 maps to itself; the
        /// result is therefore never below 1.
        /// </summary>
        public int currentSeasonWave { get { if (_currentSeasonWave < 2) { _currentSeasonWave = 1; } return _currentSeasonWave; } set { _currentSeasonWave = value; } }

        /// <summary>
        /// A value below 1 is replaced by currentSeasonWave and stored, so an unset 0 takes the
        /// current wave, for example 4. After that it no longer follows the season wave unless it
        /// is set below 1 again.
        /// </summary>
        public int currentChooseWave { get { if (_currenChooseWave < 1) { _currenChooseWave = currentSeasonWave; } return _currenChooseWave; } set { _currenChooseWave = value; } }

        /// <summary>
        /// Anything below 1 is stored back as 100, so the count never reads as zero or negative.
        /// </summary>
        public int totalUser { get { if (_totalUser < 1) { _totalUser = 100; } return _totalUser; } set { _totalUser = value; } }

        public bool checkLoadData { get { return _checkLoadData; } set { _checkLoadData = value; } }

        /// <summary>
        /// Negative values are stored back as 0, and 0 itself passes through, so the result is
        /// never negative.
        /// </summary>
        public int countUserWithScore { get { if (_countUserWithScore < 1) { _countUserWithScore = 0; } return _countUserWithScore; } set { _countUserWithScore = value; } }

        /// <summary>
        /// Created on first read when null and then kept, so callers can use the result without a
        /// null check. The other object- and list-typed properties below follow the same lazy
        /// pattern.
        /// </summary>
        public LeaderboadData currentLeaderboardData { get { if (_currentLeaderboardData == null) { _currentLeaderboardData = new LeaderboadData(); } return _currentLeaderboardData; } set { _currentLeaderboardData = value; } }

        public LeaderboadData previousLeaderboardData { get { if (_previousLeaderboardData == null) { _previousLeaderboardData = new LeaderboadData(); } return _previousLeaderboardData; } set { _previousLeaderboardData = value; } }

        public SeasonData currentTotalUserData { get { if (_currentTotalUserData == null) { _currentTotalUserData = new SeasonData(); } return _currentTotalUserData; } set { _currentTotalUserData = value; } }

        /// <summary>
        /// Same rule as countUserWithScore: a negative stored score is replaced by 0.
        /// </summary>
        public int maxScore { get { if (_maxScore < 1) { _maxScore = 0; } return _maxScore; } set { _maxScore = value; } }

        public List<int> seasonWaveStar { get { if (_seasonWaveStar == null) { _seasonWaveStar = new List<int>(); } return _seasonWaveStar; } set { _seasonWaveStar = value; } }

        public List<ScoreData> listUserLeaderBoard { get { if (_listUserLeaderBoard == null) { _listUserLeaderBoard = new List<ScoreData>(); } return _listUserLeaderBoard; } set { _listUserLeaderBoard = value; } }

        /// <summary>
        /// Null returns "empty" without storing it, so the backing field stays null until a value
        /// is set. banner, background and the season-name properties follow the same pattern with
        /// their own fallback text.
        /// </summary>
        public string playerName { get { if (_playerName == null) { return "empty"; } return _playerName; } set { _playerName = value; } }

        public string banner { get { if (_banner == null) { return "Default"; } return _banner; } set { _banner = value; } }

        public string background { get { if (_background == null) { return "Default"; } return _background; } set { _background = value; } }

        public string seasonNameHeader { get { if (_seasonNameHeader == null) { return "season"; } return _seasonNameHeader; } set { _seasonNameHeader = value; } }

        public string curSeasonName { get { if (_curSeasonName == null) { return "season"; } return _curSeasonName; } set { _curSeasonName = value; } }

        /// <summary>
        /// oldSeasonName reads and writes _curNewSeasonName.
        /// </summary>
        public string oldSeasonName { get { if (_curNewSeasonName == null) { return "season"; } return _curNewSeasonName; } set { _curNewSeasonName = value; } }

        public bool lastSeasonCollectReward { get { return _lastSeasonCollectReward; } set { _lastSeasonCollectReward = value; } }

        public bool isPushScore { get { return _isPushScore; } set { _isPushScore = value; } }

        public bool checkLoadRewards { get { return _checkLoadRewards; } set { _checkLoadRewards = value; } }

        public bool isPushingLeaderboard { get { return _isPushingLeaderboard; } set { _isPushingLeaderboard = value; } }

        public bool isUpNewWave { get { return _isUpNewWave; } set { _isUpNewWave = value; } }

        public bool isChangeVer { get { return _isChangeVer; } set { _isChangeVer = value; } }

        public bool checkNewSeason { get { return _checkNewSeason; } set { _checkNewSeason = value; } }

        public bool isUpEffectNewWave { get { return _isUpEffectNewWave; } set { _isUpEffectNewWave = value; } }

        public List<int> totalDiamonds { get { if (_totalDiamonds == null) { _totalDiamonds = new List<int>(); } return _totalDiamonds; } set { _totalDiamonds = value; } }

        public List<int> listTotalRewards { get { if (_listTotalRewards == null) { _listTotalRewards = new List<int>(); } return _listTotalRewards; } set { _listTotalRewards = value; } }

        public List<bool> totalSeasons { get { if (_totalSeasons == null) { _totalSeasons = new List<bool>(); } return _totalSeasons; } set { _totalSeasons = value; } }

        /// <summary>
        /// A stored 0 reads as 1 but is not written back. seasonId, oldLeagueId and seasonNewId do
        /// the same, while oldSeasonId and oldSeasonScore return 0 for a stored 0.
        /// </summary>
        public int leagueId { get { if (_leagueId == 0) { return 1; } return _leagueId; } set { _leagueId = value; } }

        public int seasonId { get { if (_seasonId == 0) { return 1; } return _seasonId; } set { _seasonId = value; } }

        /// <summary>
        /// oldSeasonId is backed by _seasonCurNewId, and oldSeasonScore by _seasonCurNewScore.
        /// </summary>
        public int oldSeasonId { get { if (_seasonCurNewId == 0) {return 0;} return _seasonCurNewId; } set { _seasonCurNewId = value; } }

        public int oldSeasonScore { get { if(_seasonCurNewScore == 0) {return 0;} return _seasonCurNewScore; } set { _seasonCurNewScore = value; } }

        /// <summary>
        /// oldLeagueId is backed by _leagueNewId, so ToJson's OldLeagueId key reads 1 whenever that
        /// field is 0.
        /// </summary>
        public int oldLeagueId { get { if (_leagueNewId == 0) {return 1;} return _leagueNewId; } set { _leagueNewId = value; } }

        public int seasonNewId { get { if (_seasonNewId == 0) { return 1; } return _seasonNewId; } set { _seasonNewId = value; } }

        public bool isCheckSeason { get { return _isCheckSeason; } set { _isCheckSeason = value; } }

        #region Gameplay Data
        public string provider;
        /// <summary>
        /// ToJson writes each BigDouble amount as its ToString text rather than as a JSON number.
        /// </summary>
        public BigDouble diamond;
        public BigDouble gas;
        public BigDouble survivor;
        public BigDouble previousSurvivor;
        public int level;
        public int noOfTap;
        public int luckySpinRemain; //How many spin do user have
        public int luckSpineCummutative; //Yolo Boost
        public long lastTimeUsedFogAway;
        public long lastTimeUsedMovingOn;
        public long lastTimeUsedLuckySpinOffer;
        public long lastTimeGetFreeChest;
        public int luckySpinOfferTimeRemain;
        public int makingCoffeeTimeCountDown;
        public int saleManOfferTime;
        public long firstTimeFacebookFriendsActivated;
        public int nextLevelExp;
        public int toolbox;
        public BigDouble totalGasSinceLastTimeReset;
        public BigDouble sessionGasEarning;
        public BigDouble totalLifeTimeGas;
        public BigDouble gasPerSecond;
        public bool isMovingOnUnlocked;
        public List<int> boughtItemIDCollection;
        private Dictionary<string, string> data;
        public int totalRoomUnderTenUnlocked;
		public BigDouble previousSurvivorFromLastTimeRestart;
		public float pauseTime;
		public List<int> roomIDUlockedCollection;

		/// <summary>
		/// Stored value for maxTotalRoomUnlock; the public getter can report more than this holds.
		/// </summary>
		int _maxTotalRoomUnlock;

		/// <summary>
		/// Seeds a fresh player: level 1, one lucky spin, zero BigDouble amounts, and empty lists
		/// and friend array, so ToJson can read every collection it walks on a new instance.
		/// </summary>
		public PlayerDetail () {
            totalOfLosingBattle = 0;
            totalOfWinningBattle = 0;
            totalFriends = 0;
            previousSurvivor = new BigDouble(0);
			previousSurvivorFromLastTimeRestart = new BigDouble (0);
			luckSpineCummutative = ZombieGameConstant.DefaultSpin;
			luckySpinRemain = 1;
			gasPerSecond = (BigDouble)0;
			isMovingOnUnlocked = false;
			level = 1;
			noOfTap = 0;
			luckySpinOfferTimeRemain = 0;
			gas = new BigDouble (0);
			diamond = new BigDouble (0);
			survivor = new BigDouble (0);
			totalGasSinceLastTimeReset = new BigDouble (0);
			totalLifeTimeGas = new BigDouble (0);
			sessionGasEarning = new BigDouble (0);
			toolbox = 0;
			makingCoffeeTimeCountDown = 0;
			provider = "_ID_";
			boughtItemIDCollection = new List<int> ();
			roomIDUlockedCollection = new List<int> ();
			totalRoomUnderTenUnlocked = 0;
            lastTimeBattle = 0;
            lastTimeGetDailyReward = 0;
            beingBattleBonusReward = false;
            friendIDs = new string[0];
            lastTimeGetFreeChest = 0;
            uniqueToolBox = 0;
            nextMovingRewardChest = 0;
            totalCommonChestOpened = 0;
            totalRareChestOpened = 0;
            totalLegendaryChestOpened = 0;
			_maxTotalRoomUnlock = 0;

            //Gacha
            movingOnRareChestRate = 100;
        }

		/// <summary>
		/// Returns the largest of the stored value, 4 and the unlocked-room count. With a stored 0
		/// and 2 rooms it gives 4; with 6 rooms it gives 6. It never reads below 4 or below the
		/// rooms already unlocked.
		/// </summary>
		public int maxTotalRoomUnlock {
			get {
				return Math.Max(Math.Max(_maxTotalRoomUnlock, 4), totalRoomIDUnlocked);
			}
			// Stores the raw value; a setting below 4 or below the unlocked count is still
			// reported higher by the getter.
			set {
				_maxTotalRoomUnlock  = value;
			}
		}

		/// <summary>
		/// Counts entries in roomIDUlockedCollection, so a room ID added twice is counted twice.
		/// </summary>
		public int totalRoomIDUnlocked {
			get {
				return roomIDUlockedCollection.Count;
			}
		}

        #endregion

        /// <summary>
        /// Produces JSON through Newtonsoft's JsonConvert, not through ToJson, so the key names and
        /// contents differ from the hand-built save object.
        /// </summary>
        public override string ToString()
        {
             
            return JsonConvert.SerializeObject(this);
        }

        /// <summary>
        /// Builds the save object field by field under fixed key strings. Any reader of this JSON
        /// looks values up by those keys, so renaming one changes what a loader must match. Values
        /// come through property getters, so defaults such as LeagueId 1 or a MaxTotalRoomUnlock of
        /// at least 4 are written instead of the raw backing values.
        /// </summary>
        public JSONObject ToJson()
        {

            JSONObject obj = new JSONObject();
            //JSON for class PlayerDetail

            obj.AddField("PreviousSurvivorFromLastTimeRestart", previousSurvivorFromLastTimeRestart.ToString());
            obj.AddField("LuckySpinRemain", luckySpinRemain);
            obj.AddField("IsMovingOnUnlocked", isMovingOnUnlocked);
            obj.AddField("Level", level);
            obj.AddField("NextMovingRewardChest", nextMovingRewardChest);
            obj.AddField("UniqueToolBox", uniqueToolBox);
            // Gas, Diamond, Survivor and the other BigDouble amounts go in as ToString text.
            obj.AddField("Gas", gas.ToString());
            obj.AddField("Diamond", diamond.ToString());
            obj.AddField("Survivor", survivor.ToString());
            obj.AddField("TotalGasSinceLastTimeReset", totalGasSinceLastTimeReset.ToString());
            obj.AddField("TotalLifeTimeGas", totalLifeTimeGas.ToString());
            obj.AddField("Toolbox", toolbox);
            obj.AddField("TotalRoomUnderTenUnlocked", totalRoomUnderTenUnlocked);
            obj.AddField("NoOfTap", noOfTap);
            obj.AddField("LuckSpineCummutative", luckSpineCummutative);
            obj.AddField("LastTimeUsedFogAway", lastTimeUsedFogAway);
            obj.AddField("LastTimeUsedMovingOn", lastTimeUsedMovingOn);
            obj.AddField("LastTimeUsedLuckySpinOffer", lastTimeUsedLuckySpinOffer);
            obj.AddField("LuckySpinOfferTimeRemain", luckySpinOfferTimeRemain);
            obj.AddField("MakingCoffeeTimeCountDown", makingCoffeeTimeCountDown);
            obj.AddField("SaleManOfferTime", saleManOfferTime);
            obj.AddField("FirstTimeFacebookFriendsActivated", firstTimeFacebookFriendsActivated);
            // Each list becomes a nested JSONObject filled with Add in list order; an empty list
            // still adds its key, with no elements.
            var boughtItemIDCollectionJsonData = new JSONObject();
            for (int index = 0; index < boughtItemIDCollection.Count; index++)
            {
                boughtItemIDCollectionJsonData.Add(boughtItemIDCollection[index]);
            }
            obj.AddField("BoughtItemIDCollection", boughtItemIDCollectionJsonData);
            var roomIDUlockedCollectionJsonData = new JSONObject();
            for (int index = 0; index < roomIDUlockedCollection.Count; index++)
            {
                roomIDUlockedCollectionJsonData.Add(roomIDUlockedCollection[index]);
            }
            obj.AddField("RoomIDUlockedCollection", roomIDUlockedCollectionJsonData);
			obj.AddField("SessionGasEarning", sessionGasEarning.ToString());

            obj.AddField("TotalOfLosingBattle", totalOfLosingBattle);
            obj.AddField("TotalOfWinningBattle", totalOfWinningBattle);
			// Written through the getter, so a new player with no rooms still gets 4.
			obj.AddField ("MaxTotalRoomUnlock", maxTotalRoomUnlock);
            var friendIDsData = new JSONObject();
            // Reads friendIDs.Length directly. Unlike the season lists, this field has no lazy
            // default, so it relies on the constructor's empty array or a later non-null
            // assignment.
            for (int index = 0; index < friendIDs.Length; index++)
            {
                friendIDsData.Add(friendIDs[index]);
            }
            obj.AddField("FriendIDs", friendIDsData);
            obj.AddField("LastTimeGetDailyReward", lastTimeGetDailyReward);
            obj.AddField("CurrentDailyReward", currentDailyReward);
            obj.AddField("BeingBattleBonusReward", beingBattleBonusReward);
            obj.AddField("TotalCommonChestOpened", totalCommonChestOpened);
            obj.AddField("TotalRareChestOpened", totalRareChestOpened);
            obj.AddField("TotalLegendaryChestOpened", totalLegendaryChestOpened);
            obj.AddField("MovingOnRareChestRate", movingOnRareChestRate);
            obj.AddField("LastTimeGetFreeChest", lastTimeGetFreeChest);

            obj.AddField("CurrentRank", currentRank);
            // TotalStar is computed from seasonWaveStar at this moment; the property has no
            // setter, so the value goes out only as a derived figure.
            obj.AddField("TotalStar", totalStar);
            // LeagueId, SeasonId and OldLeagueId are written as 1 whenever their backing value is
            // 0.
            obj.AddField("LeagueId", leagueId);
            obj.AddField("isChangeVer", isChangeVer);
            obj.AddField("checkNewSeason", checkNewSeason);
           
            obj.AddField("OldRank", oldRank);
            obj.AddField("OldLeagueId", oldLeagueId);
            obj.AddField("OldSeasonScore", oldSeasonScore);
            obj.AddField("OldSeasonId", oldSeasonId);
            // A null season name is written as "season", and a null player name further down as
            // "empty", because both come from the getters.
            obj.AddField("OldSeasonName", oldSeasonName);
            obj.AddField("SeasonId", seasonId);
            obj.AddField("CurSeasonName", curSeasonName);
            // Written through the getter, so the value is at least 1.
            obj.AddField("CurrentSeasonWave", currentSeasonWave);

            // The season lists are read through lazy getters, which create them when null, so each
            // loop has a list to walk. The finished objects are added after PlayerName and the
            // other fields further down.
            JSONObject dataSeasonWaveStar = new JSONObject();
            for (int index = 0; index < seasonWaveStar.Count; index++)
            {
                dataSeasonWaveStar.Add(seasonWaveStar[index]);
            }
            JSONObject dataTotalSeasons = new JSONObject();
            for (int index = 0; index < totalSeasons.Count; index++)
            {
                dataTotalSeasons.Add(totalSeasons[index]);
            }

            JSONObject dataTotalDiamonds = new JSONObject();
            for (int index = 0; index < totalDiamonds.Count; index++)
            {
                dataTotalDiamonds.Add(totalDiamonds[index]);
            }

            JSONObject dataListTotalRewards = new JSONObject();
            for (int index = 0; index < listTotalRewards.Count; index++)
            {
                dataListTotalRewards.Add(listTotalRewards[index]);
            }


            obj.AddField("SeasonWaveStar", dataSeasonWaveStar);
            obj.AddField("PlayerName", playerName);
            obj.AddField("LastSeasonCollectReward", lastSeasonCollectReward);
            obj.AddField("TotalSeasons", dataTotalSeasons);
            obj.AddField("TotalDiamonds", dataTotalDiamonds);
            obj.AddField("ListTotalRewards", dataListTotalRewards);

            return obj;
        }
    }
}
