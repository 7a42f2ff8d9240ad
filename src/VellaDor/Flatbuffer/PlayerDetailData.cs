/*
 * Reads and writes the player's saved record as a FlatBuffers table of 63 slots. Reads begin with
 * GetRootAsPlayerDetailData. Each getter then finds its slot through __offset and returns the
 * stored value, or 0, false or null when the slot is absent. Scalars and FlatBigDouble structs sit
 * inline in the table, while strings and vectors are reached through an offset stored in their
 * slot. Writing runs on one FlatBufferBuilder from StartPlayerDetailData, through the Add methods,
 * to EndPlayerDetailData, which returns the table's offset.
 */
using System;
using FlatBuffers;

namespace Vellador.Flatbuffer
{
  /// <summary>
  /// The player's progress and season record. Strings and vectors must be created before Start,
  /// and each FlatBigDouble right before the Add that holds it. Slot i is read at offset 4 + 2i.
  /// </summary>
  public sealed class PlayerDetailData : Table
  {
    /// <summary>
    /// The parameterless constructor lets callers allocate an instance to pass into
    /// GetRootAsPlayerDetailData.
    /// </summary>
    public PlayerDetailData() { }
    /// <summary>
    /// The int at the buffer's Position is the distance to the root table, so Position plus that
    /// int is where the table starts; obj is re-pointed there and returned, and must not be null.
    /// </summary>
    public static PlayerDetailData GetRootAsPlayerDetailData(ByteBuffer _bb, PlayerDetailData obj) { return (obj.__init(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
    /// <summary>
    /// Stores only the table position and buffer, so reusing one instance for another record costs
    /// no allocation.
    /// </summary>
    public PlayerDetailData __init(int _i, ByteBuffer _bb) { bb_pos = _i; bb = _bb; return this; }

    /// <summary>
    /// __string follows the offset stored in the slot to a length-prefixed UTF-8 string and decodes
    /// it into a new string on every read; null means the field was never written.
    /// </summary>
    public string Provider { get { int o = __offset(4); return o != 0 ? __string(o + bb_pos) : null; } }
    /// <summary>
    /// Each read of Diamond allocates a new FlatBigDouble; calling GetDiamond with one kept
    /// instance avoids that in loops.
    /// </summary>
    public FlatBigDouble Diamond { get { return GetDiamond(new FlatBigDouble()); } }
    /// <summary>
    /// A struct lives inline, so o + bb_pos is the struct itself and is handed to obj.__init; when
    /// the slot is absent this returns null, so callers must check before reading Numerator or
    /// Exponent.
    /// </summary>
    public FlatBigDouble GetDiamond(FlatBigDouble obj) { int o = __offset(6); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble Gas { get { return GetGas(new FlatBigDouble()); } }
    public FlatBigDouble GetGas(FlatBigDouble obj) { int o = __offset(8); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble Survivor { get { return GetSurvivor(new FlatBigDouble()); } }
    public FlatBigDouble GetSurvivor(FlatBigDouble obj) { int o = __offset(10); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble PreviousSurvivor { get { return GetPreviousSurvivor(new FlatBigDouble()); } }
    public FlatBigDouble GetPreviousSurvivor(FlatBigDouble obj) { int o = __offset(12); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    /// <summary>
    /// Level and the int fields below read 4 bytes at the slot. A missing slot and a stored 0 give
    /// the same result, since AddInt skips values equal to its default 0 unless ForceDefaults is
    /// set.
    /// </summary>
    public int Level { get { int o = __offset(14); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int NoOfTap { get { int o = __offset(16); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int LuckySpinRemain { get { int o = __offset(18); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int LuckSpineCummutative { get { int o = __offset(20); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// The long fields read 8 bytes and default to 0; nothing in this type fixes their unit.
    /// </summary>
    public long LastTimeUsedFogAway { get { int o = __offset(22); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public long LastTImeUsedMovingOn { get { int o = __offset(24); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public long LastTimeUsedLuckySpinOffer { get { int o = __offset(26); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public long LastTimeGetFreeChest { get { int o = __offset(28); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public int LuckySpinOfferTimeRemain { get { int o = __offset(30); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int MakingCoffeeTimeCountDown { get { int o = __offset(32); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int SaleManOfferTime { get { int o = __offset(34); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public long FirstTimeFacebookFriendsActivated { get { int o = __offset(36); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public int NextLevelExp { get { int o = __offset(38); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int Toolbox { get { int o = __offset(40); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// TotalGasSinceLasTimeReset through GasPerSecond are four more inline FlatBigDouble fields,
    /// read the same way as Diamond and null when absent.
    /// </summary>
    public FlatBigDouble TotalGasSinceLasTimeReset { get { return GetTotalGasSinceLasTimeReset(new FlatBigDouble()); } }
    public FlatBigDouble GetTotalGasSinceLasTimeReset(FlatBigDouble obj) { int o = __offset(42); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble SessionGasEarning { get { return GetSessionGasEarning(new FlatBigDouble()); } }
    public FlatBigDouble GetSessionGasEarning(FlatBigDouble obj) { int o = __offset(44); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble TotalLifeTimeGas { get { return GetTotalLifeTimeGas(new FlatBigDouble()); } }
    public FlatBigDouble GetTotalLifeTimeGas(FlatBigDouble obj) { int o = __offset(46); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public FlatBigDouble GasPerSecond { get { return GetGasPerSecond(new FlatBigDouble()); } }
    public FlatBigDouble GetGasPerSecond(FlatBigDouble obj) { int o = __offset(48); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    /// <summary>
    /// Booleans take one byte; any nonzero byte reads as true, and an absent slot reads as false.
    /// </summary>
    public bool IsMovingOnUnlocked { get { int o = __offset(50); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    /// <summary>
    /// __vector takes the slot offset, follows it to the vector and skips the 4-byte length, so
    /// element j sits at start + 4j. j is not checked here, so keep it below
    /// BoughtItemIDCollectionLength.
    /// </summary>
    public int GetBoughtItemIDCollection(int j) { int o = __offset(52); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    /// <summary>
    /// An absent vector and an empty one both give a length of 0.
    /// </summary>
    public int BoughtItemIDCollectionLength { get { int o = __offset(52); return o != 0 ? __vector_len(o) : 0; } }
    public int TotalRoomUnderTenUnlocked { get { int o = __offset(54); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public FlatBigDouble PreviousSurvivorFromLastTimeRestart { get { return GetPreviousSurvivorFromLastTimeRestart(new FlatBigDouble()); } }
    public FlatBigDouble GetPreviousSurvivorFromLastTimeRestart(FlatBigDouble obj) { int o = __offset(56); return o != 0 ? obj.__init(o + bb_pos, bb) : null; }
    public float PauseTime { get { int o = __offset(58); return o != 0 ? bb.GetFloat(o + bb_pos) : 0.0f; } }
    public int GetRoomIDUlockCollection(int j) { int o = __offset(60); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    public int RoomIDUlockCollectionLength { get { int o = __offset(60); return o != 0 ? __vector_len(o) : 0; } }
    public int TotalOfLosingBattle { get { int o = __offset(62); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalOfWinnignBattle { get { int o = __offset(64); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalFriends { get { int o = __offset(66); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// FriendIDs is a vector of offsets, one 4-byte entry per string, and __string follows entry j
    /// to its text; an absent vector gives null for any j.
    /// </summary>
    public string GetFriendIDs(int j) { int o = __offset(68); return o != 0 ? __string(__vector(o) + j * 4) : null; }
    public int FriendIDsLength { get { int o = __offset(68); return o != 0 ? __vector_len(o) : 0; } }
    public long LastTimeBattle { get { int o = __offset(70); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public long LastTimeGetDailyReward { get { int o = __offset(72); return o != 0 ? bb.GetLong(o + bb_pos) : 0; } }
    public int CurrentDailyReward { get { int o = __offset(74); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public bool BeingBattleBonusReward { get { int o = __offset(76); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public int UniqueToolBox { get { int o = __offset(78); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int NextMovingRewardChest { get { int o = __offset(80); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalCommonChestOpened { get { int o = __offset(82); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalRareChestOpened { get { int o = __offset(84); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalLegendaryChestOpened { get { int o = __offset(86); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int MovingOnRareChestRate { get { int o = __offset(88); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int MaxTotalRoomUnlock { get { int o = __offset(90); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int CurrentRank { get { int o = __offset(92); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int TotalStar { get { int o = __offset(94); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int LeagueId { get { int o = __offset(96); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public bool IsChangeVer { get { int o = __offset(98); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public bool CheckNewSeason { get { int o = __offset(100); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }
    public int SeasonId { get { int o = __offset(102); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int OldRank { get { int o = __offset(104); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int OldLeagueId { get { int o = __offset(106); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int OldSeasonScore { get { int o = __offset(108); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    public int OldSeasonId { get { int o = __offset(110); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// OldSeasonName and CurSeasonName behave like Provider: null when never written, and a fresh
    /// string on each read.
    /// </summary>
    public string OldSeasonName { get { int o = __offset(112); return o != 0 ? __string(o + bb_pos) : null; } }
    public string CurSeasonName { get { int o = __offset(114); return o != 0 ? __string(o + bb_pos) : null; } }
    public int CurrentSeasonWave { get { int o = __offset(116); return o != 0 ? bb.GetInt(o + bb_pos) : 0; } }
    /// <summary>
    /// SeasonWaveStar, TotalDiamonds and ListTotalRewards use the same 4-byte element layout as
    /// BoughtItemIDCollection.
    /// </summary>
    public int GetSeasonWaveStar(int j) { int o = __offset(118); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    public int SeasonWaveStarLength { get { int o = __offset(118); return o != 0 ? __vector_len(o) : 0; } }
    public string PlayerName { get { int o = __offset(120); return o != 0 ? __string(o + bb_pos) : null; } }
    public int GetTotalDiamonds(int j) { int o = __offset(122); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    public int TotalDiamondsLength { get { int o = __offset(122); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// TotalSeasons elements are single bytes, hence the j * 1 step; each nonzero byte reads as
    /// true.
    /// </summary>
    public bool GetTotalSeasons(int j) { int o = __offset(124); return o != 0 ? 0 != bb.Get(__vector(o) + j * 1) : false; }
    public int TotalSeasonsLength { get { int o = __offset(124); return o != 0 ? __vector_len(o) : 0; } }
    public int GetListTotalRewards(int j) { int o = __offset(126); return o != 0 ? bb.GetInt(__vector(o) + j * 4) : 0; }
    public int ListTotalRewardsLength { get { int o = __offset(126); return o != 0 ? __vector_len(o) : 0; } }
    /// <summary>
    /// LastSeasonCollectReward is slot 62, the last one: 4 + 2 × 62 = 128 is its vtable offset, and
    /// 62 + 1 gives the 63 passed to StartPlayerDetailData.
    /// </summary>
    public bool LastSeasonCollectReward { get { int o = __offset(128); return o != 0 ? 0 != bb.Get(o + bb_pos) : false; } }

    /// <summary>
    /// 63 is the slot count, covering Add indices 0 through 62. A buffer written with fewer slots
    /// still reads, because __offset returns 0 for any slot past the end of its vtable.
    /// </summary>
    public static void StartPlayerDetailData(FlatBufferBuilder builder) { builder.StartObject(63); }
    /// <summary>
    /// AddOffset stores a reference to a string built earlier; an offset of 0, the default, leaves
    /// the slot out.
    /// </summary>
    public static void AddProvider(FlatBufferBuilder builder, StringOffset ProviderOffset) { builder.AddOffset(0, ProviderOffset.Value, 0); }
    /// <summary>
    /// AddStruct records the slot only when the offset is nonzero. The builder throws unless that
    /// offset equals its current position, so nothing may be written between the struct and this
    /// call.
    /// </summary>
    public static void AddDiamond(FlatBufferBuilder builder, Offset<FlatBigDouble> DiamondOffset) { builder.AddStruct(1, DiamondOffset.Value, 0); }
    public static void AddGas(FlatBufferBuilder builder, Offset<FlatBigDouble> GasOffset) { builder.AddStruct(2, GasOffset.Value, 0); }
    public static void AddSurvivor(FlatBufferBuilder builder, Offset<FlatBigDouble> SurvivorOffset) { builder.AddStruct(3, SurvivorOffset.Value, 0); }
    public static void AddPreviousSurvivor(FlatBufferBuilder builder, Offset<FlatBigDouble> PreviousSurvivorOffset) { builder.AddStruct(4, PreviousSurvivorOffset.Value, 0); }
    /// <summary>
    /// AddInt skips a value equal to its default 0 unless the builder's ForceDefaults is set, so
    /// zero fields take no space.
    /// </summary>
    public static void AddLevel(FlatBufferBuilder builder, int Level) { builder.AddInt(5, Level, 0); }
    public static void AddNoOfTap(FlatBufferBuilder builder, int NoOfTap) { builder.AddInt(6, NoOfTap, 0); }
    public static void AddLuckySpinRemain(FlatBufferBuilder builder, int LuckySpinRemain) { builder.AddInt(7, LuckySpinRemain, 0); }
    public static void AddLuckSpineCummutative(FlatBufferBuilder builder, int LuckSpineCummutative) { builder.AddInt(8, LuckSpineCummutative, 0); }
    /// <summary>
    /// AddLong also omits 0, so an unset time and a time stored as 0 cannot be told apart on read.
    /// </summary>
    public static void AddLastTimeUsedFogAway(FlatBufferBuilder builder, long LastTimeUsedFogAway) { builder.AddLong(9, LastTimeUsedFogAway, 0); }
    public static void AddLastTImeUsedMovingOn(FlatBufferBuilder builder, long LastTImeUsedMovingOn) { builder.AddLong(10, LastTImeUsedMovingOn, 0); }
    public static void AddLastTimeUsedLuckySpinOffer(FlatBufferBuilder builder, long LastTimeUsedLuckySpinOffer) { builder.AddLong(11, LastTimeUsedLuckySpinOffer, 0); }
    public static void AddLastTimeGetFreeChest(FlatBufferBuilder builder, long LastTimeGetFreeChest) { builder.AddLong(12, LastTimeGetFreeChest, 0); }
    public static void AddLuckySpinOfferTimeRemain(FlatBufferBuilder builder, int LuckySpinOfferTimeRemain) { builder.AddInt(13, LuckySpinOfferTimeRemain, 0); }
    public static void AddMakingCoffeeTimeCountDown(FlatBufferBuilder builder, int MakingCoffeeTimeCountDown) { builder.AddInt(14, MakingCoffeeTimeCountDown, 0); }
    public static void AddSaleManOfferTime(FlatBufferBuilder builder, int SaleManOfferTime) { builder.AddInt(15, SaleManOfferTime, 0); }
    public static void AddFirstTimeFacebookFriendsActivated(FlatBufferBuilder builder, long FirstTimeFacebookFriendsActivated) { builder.AddLong(16, FirstTimeFacebookFriendsActivated, 0); }
    public static void AddNextLevelExp(FlatBufferBuilder builder, int NextLevelExp) { builder.AddInt(17, NextLevelExp, 0); }
    public static void AddToolbox(FlatBufferBuilder builder, int Toolbox) { builder.AddInt(18, Toolbox, 0); }
    public static void AddTotalGasSinceLasTimeReset(FlatBufferBuilder builder, Offset<FlatBigDouble> TotalGasSinceLasTimeResetOffset) { builder.AddStruct(19, TotalGasSinceLasTimeResetOffset.Value, 0); }
    public static void AddSessionGasEarning(FlatBufferBuilder builder, Offset<FlatBigDouble> SessionGasEarningOffset) { builder.AddStruct(20, SessionGasEarningOffset.Value, 0); }
    public static void AddTotalLifeTimeGas(FlatBufferBuilder builder, Offset<FlatBigDouble> TotalLifeTimeGasOffset) { builder.AddStruct(21, TotalLifeTimeGasOffset.Value, 0); }
    public static void AddGasPerSecond(FlatBufferBuilder builder, Offset<FlatBigDouble> GasPerSecondOffset) { builder.AddStruct(22, GasPerSecondOffset.Value, 0); }
    /// <summary>
    /// AddBool omits false under the same default rule; true is written as a single byte.
    /// </summary>
    public static void AddIsMovingOnUnlocked(FlatBufferBuilder builder, bool IsMovingOnUnlocked) { builder.AddBool(23, IsMovingOnUnlocked, false); }
    /// <summary>
    /// The vector offset comes from the matching Create method. That call has to come before
    /// StartPlayerDetailData because the builder throws when one object is built inside another.
    /// </summary>
    public static void AddBoughtItemIDCollection(FlatBufferBuilder builder, VectorOffset BoughtItemIDCollectionOffset) { builder.AddOffset(24, BoughtItemIDCollectionOffset.Value, 0); }
    public static void AddTotalRoomUnderTenUnlocked(FlatBufferBuilder builder, int TotalRoomUnderTenUnlocked) { builder.AddInt(25, TotalRoomUnderTenUnlocked, 0); }
    public static void AddPreviousSurvivorFromLastTimeRestart(FlatBufferBuilder builder, Offset<FlatBigDouble> PreviousSurvivorFromLastTimeRestartOffset) { builder.AddStruct(26, PreviousSurvivorFromLastTimeRestartOffset.Value, 0); }
    /// <summary>
    /// With a 0.0 default, a pause time of exactly zero is not written, and PauseTime reads back
    /// 0.0 from the absent slot.
    /// </summary>
    public static void AddPauseTime(FlatBufferBuilder builder, float PauseTime) { builder.AddFloat(27, PauseTime, 0.0); }
    public static void AddRoomIDUlockCollection(FlatBufferBuilder builder, VectorOffset RoomIDUlockCollectionOffset) { builder.AddOffset(28, RoomIDUlockCollectionOffset.Value, 0); }
    public static void AddTotalOfLosingBattle(FlatBufferBuilder builder, int TotalOfLosingBattle) { builder.AddInt(29, TotalOfLosingBattle, 0); }
    public static void AddTotalOfWinnignBattle(FlatBufferBuilder builder, int TotalOfWinnignBattle) { builder.AddInt(30, TotalOfWinnignBattle, 0); }
    public static void AddTotalFriends(FlatBufferBuilder builder, int TotalFriends) { builder.AddInt(31, TotalFriends, 0); }
    /// <summary>
    /// Takes the vector from CreateFriendIDsVector, whose entries are string offsets made before
    /// that vector.
    /// </summary>
    public static void AddFriendIDs(FlatBufferBuilder builder, VectorOffset FriendIDsOffset) { builder.AddOffset(32, FriendIDsOffset.Value, 0); }
    public static void AddLastTimeBattle(FlatBufferBuilder builder, long LastTimeBattle) { builder.AddLong(33, LastTimeBattle, 0); }
    public static void AddLastTimeGetDailyReward(FlatBufferBuilder builder, long LastTimeGetDailyReward) { builder.AddLong(34, LastTimeGetDailyReward, 0); }
    public static void AddCurrentDailyReward(FlatBufferBuilder builder, int CurrentDailyReward) { builder.AddInt(35, CurrentDailyReward, 0); }
    public static void AddBeingBattleBonusReward(FlatBufferBuilder builder, bool BeingBattleBonusReward) { builder.AddBool(36, BeingBattleBonusReward, false); }
    public static void AddUniqueToolBox(FlatBufferBuilder builder, int UniqueToolBox) { builder.AddInt(37, UniqueToolBox, 0); }
    public static void AddNextMovingRewardChest(FlatBufferBuilder builder, int NextMovingRewardChest) { builder.AddInt(38, NextMovingRewardChest, 0); }
    public static void AddTotalCommonChestOpened(FlatBufferBuilder builder, int TotalCommonChestOpened) { builder.AddInt(39, TotalCommonChestOpened, 0); }
    public static void AddTotalRareChestOpened(FlatBufferBuilder builder, int TotalRareChestOpened) { builder.AddInt(40, TotalRareChestOpened, 0); }
    public static void AddTotalLegendaryChestOpened(FlatBufferBuilder builder, int TotalLegendaryChestOpened) { builder.AddInt(41, TotalLegendaryChestOpened, 0); }
    public static void AddMovingOnRareChestRate(FlatBufferBuilder builder, int MovingOnRareChestRate) { builder.AddInt(42, MovingOnRareChestRate, 0); }
    public static void AddMaxTotalRoomUnlock(FlatBufferBuilder builder, int MaxTotalRoomUnlock) { builder.AddInt(43, MaxTotalRoomUnlock, 0); }
    public static void AddCurrentRank(FlatBufferBuilder builder, int CurrentRank) { builder.AddInt(44, CurrentRank, 0); }
    public static void AddTotalStar(FlatBufferBuilder builder, int TotalStar) { builder.AddInt(45, TotalStar, 0); }
    public static void AddLeagueId(FlatBufferBuilder builder, int LeagueId) { builder.AddInt(46, LeagueId, 0); }
    public static void AddIsChangeVer(FlatBufferBuilder builder, bool IsChangeVer) { builder.AddBool(47, IsChangeVer, false); }
    public static void AddCheckNewSeason(FlatBufferBuilder builder, bool CheckNewSeason) { builder.AddBool(48, CheckNewSeason, false); }
    public static void AddSeasonId(FlatBufferBuilder builder, int SeasonId) { builder.AddInt(49, SeasonId, 0); }
    public static void AddOldRank(FlatBufferBuilder builder, int OldRank) { builder.AddInt(50, OldRank, 0); }
    public static void AddOldLeagueId(FlatBufferBuilder builder, int OldLeagueId) { builder.AddInt(51, OldLeagueId, 0); }
    public static void AddOldSeasonScore(FlatBufferBuilder builder, int OldSeasonScore) { builder.AddInt(52, OldSeasonScore, 0); }
    public static void AddOldSeasonId(FlatBufferBuilder builder, int OldSeasonId) { builder.AddInt(53, OldSeasonId, 0); }
    public static void AddOldSeasonName(FlatBufferBuilder builder, StringOffset OldSeasonNameOffset) { builder.AddOffset(54, OldSeasonNameOffset.Value, 0); }
    public static void AddCurSeasonName(FlatBufferBuilder builder, StringOffset CurSeasonNameOffset) { builder.AddOffset(55, CurSeasonNameOffset.Value, 0); }
    public static void AddCurrentSeasonWave(FlatBufferBuilder builder, int CurrentSeasonWave) { builder.AddInt(56, CurrentSeasonWave, 0); }
    public static void AddSeasonWaveStar(FlatBufferBuilder builder, VectorOffset SeasonWaveStarOffset) { builder.AddOffset(57, SeasonWaveStarOffset.Value, 0); }
    public static void AddPlayerName(FlatBufferBuilder builder, StringOffset PlayerNameOffset) { builder.AddOffset(58, PlayerNameOffset.Value, 0); }
    public static void AddTotalDiamonds(FlatBufferBuilder builder, VectorOffset TotalDiamondsOffset) { builder.AddOffset(59, TotalDiamondsOffset.Value, 0); }
    public static void AddTotalSeasons(FlatBufferBuilder builder, VectorOffset TotalSeasonsOffset) { builder.AddOffset(60, TotalSeasonsOffset.Value, 0); }
    public static void AddListTotalRewards(FlatBufferBuilder builder, VectorOffset ListTotalRewardsOffset) { builder.AddOffset(61, ListTotalRewardsOffset.Value, 0); }
    /// <summary>
    /// Slot 62 is the highest index, so a further field would need index 63 and a larger count in
    /// StartPlayerDetailData.
    /// </summary>
    public static void AddLastSeasonCollectReward(FlatBufferBuilder builder, bool LastSeasonCollectReward) { builder.AddBool(62, LastSeasonCollectReward, false); }
    /// <summary>
    /// The builder fills from the end, so elements are added last to first to land in array order:
    /// for {7, 9} it adds 9 then 7, and GetBoughtItemIDCollection(0) returns 7. StartVector(4, n,
    /// 4) reserves n ints aligned to 4; a null array throws on data.Length, and an empty one gives
    /// a present vector of length 0.
    /// </summary>
    public static VectorOffset CreateBoughtItemIDCollectionVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    /// <summary>
    /// Same layout and ordering as the bought item vector, here for room IDs.
    /// </summary>
    public static VectorOffset CreateRoomIDUlockCollectionVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    /// <summary>
    /// Each StringOffset must come from a CreateString call made before this vector is started;
    /// AddOffset turns it into an offset relative to the element's own position.
    /// </summary>
    public static VectorOffset CreateFriendIDsVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
    public static VectorOffset CreateSeasonWaveStarVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
    /// <summary>
    /// Elements are one byte with alignment 1, matching the j * 1 step in GetTotalSeasons.
    /// </summary>
    public static VectorOffset CreateTotalSeasonsVector(FlatBufferBuilder builder, bool[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddBool(data[i]); return builder.EndVector(); }
    public static Offset<PlayerDetailData> EndPlayerDetailData(FlatBufferBuilder builder)
    {
      // EndObject writes the vtable for the slots added since StartPlayerDetailData and returns
      // the table offset, which goes to Finish or to a parent table's Add.
      int o = builder.EndObject();
      return new Offset<PlayerDetailData>(o);
    }
  };
}
