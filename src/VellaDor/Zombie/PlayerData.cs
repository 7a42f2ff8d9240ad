/*
 * Holds the player's save state in eight section objects and converts it to and from a FlatBuffers
 * PlayerSaveData table. Saving goes through ToFlatBuffersOffset, which calls one Get...Offset
 * helper per section to build that section's table on a shared FlatBufferBuilder, then joins the
 * finished offsets in the root table. Each helper creates its strings and vectors before it starts
 * its table, because FlatBuffers forbids creating them while a table is open. Loading runs the
 * other way: ToFlatBuffersData wraps a buffer as the root, and LoadFromFlatBuffersData copies the
 * stored values into the existing section objects, rebuilding lists, big numbers and timestamps
 * and filling in two derived values. The constructor creates every section up front, so both
 * directions can dereference them without null checks.
 */
namespace VellaDor.Zombie
{
	using System;
	using System.Collections.Generic;
	using VellaDor.Big;
	using Vellador.Flatbuffer;
    using Vellador.SaveGame;
    using VellaDor.Utils;
    using VellaDor.Zombie.Model;
    using FlatBuffers;

	/// <summary>
	/// Derives from SaveGameElement keyed on PlayerSaveData and overrides its three conversion
	/// hooks. It also implements IPlayerData, which lets the constructor register the instance
	/// under that interface.
	/// </summary>
	[Serializable]
	public class PlayerData : SaveGameElement<PlayerSaveData>, IPlayerData
	{
        /// <summary>
        /// Registers this instance as the IPlayerData service and creates one empty object for each
        /// of the eight sections.
        /// </summary>
        public PlayerData() {
            // Only the first instance constructed while no IPlayerData is registered becomes the
            // service. Later instances are built normally but leave the registered one in place,
            // so code that resolves IPlayerData keeps seeing the first object.
            if (!ServiceLocator.IsSet<IPlayerData>()) {
                ServiceLocator.Set<IPlayerData>(this);
            }
            // All sections exist from construction on. LoadFromFlatBuffersData writes into these
            // objects rather than replacing them, and the Get...Offset helpers read them directly.
            // If any of them is set to null afterwards, both saving and loading throw.
            Detail = new PlayerDetail();
            Bonus = new GlobalBonus();
            Car = new Vehicle();
            Tap = new TapBonus();
            OtherInfo = new PlayerOtherInformation();
            Settings = new PlayerSettingsConfig();
            Tutorial = new TutorialProgression();
            ExtraInfoForAnalytic = new ExtraInformationForAnalytic();
        }

        /// <summary>
        /// The eight sections are settable, so a caller can swap in a whole section at once. Each
        /// one must stay non-null for saving and loading to work.
        /// </summary>
        public PlayerDetail Detail { get; set; }
        public GlobalBonus Bonus { get; set; }
        public Vehicle Car { get; set; }
        public TapBonus Tap { get; set; }
        public PlayerOtherInformation OtherInfo { get; set; }
        public ExtraInformationForAnalytic ExtraInfoForAnalytic { get; set; }
        public PlayerSettingsConfig Settings { get; set; }
        public TutorialProgression Tutorial { get; set; }
        public string ToJson()
        {
            return string.Empty;
        }
        /// <summary>
        /// Builds the root table. FlatBuffers lets only one table be under construction at a time,
        /// so every child table is finished first and the root is assembled from their offsets
        /// afterwards. The order in which the eight children are built does not affect the result.
        /// Each one only has to be complete before CreatePlayerSaveData runs.
        /// </summary>
        public override Offset<PlayerSaveData> ToFlatBuffersOffset (FlatBufferBuilder fbb)
		{
            // Each helper opens and closes its own table, so these calls must not be moved inside
            // a Start/End pair of another table.
            Offset<PlayerDetailData> offsetplayerdetail = GetPlayerDetailOffset(fbb);
            Offset<GlobalBonusData> offsetglobalbonus = GetGlobalBonusDataOffset(fbb);
            Offset<VehicleData> offsetcarinfo = GetVehicleOffset(fbb);
            Offset<TabBonusData> offsettapbonus = GetTabBonusDataOffSet(fbb);
            Offset<PlayerOtherInformationData> offsetplayerother = GetPlayerOtherInfomtionData(fbb);
            Offset<PlayerSettingsConfigData> offsetplayersetingconfig = GetPlayerSettingConfigData(fbb);
            Offset<TutorialProgressionData> offsettutorialinfo = GetTutorialProgressionData(fbb);
            Offset<ExtraInformationForAnalyticData> offsetextrainfo = GetExtraInfomationForAnalytic(fbb);
            // CreatePlayerSaveData takes the section offsets by position. Their order here must
            // match its parameter list, otherwise one section would be stored in another's slot.
            return PlayerSaveData.CreatePlayerSaveData(fbb,offsetplayerdetail,offsetglobalbonus,offsetcarinfo,offsettapbonus,offsetplayerother,offsetplayersetingconfig, offsettutorialinfo, offsetextrainfo);
		}

        /// <summary>
        /// Builds the PlayerDetailData table from Detail in two phases. First it creates every
        /// string and vector the table refers to, while no table is open. Then, between
        /// StartPlayerDetailData and EndPlayerDetailData, it adds scalars, inline big numbers and
        /// those earlier offsets. Moving a CreateString or Create...Vector call below
        /// StartPlayerDetailData breaks the builder's nesting rule.
        /// </summary>
        public Offset<PlayerDetailData> GetPlayerDetailOffset(FlatBufferBuilder fbb) {
            // Strings are written into the buffer now and referenced later by offset. The same
            // offset can be added to the table more than once without copying the text again.
            StringOffset sfProvider = fbb.CreateString(Detail.provider);
            StringOffset sfPlayerName = fbb.CreateString(Detail.playerName);
            StringOffset sfOldSeasonName = fbb.CreateString(Detail.oldSeasonName);
            StringOffset sfCurSeasonName = fbb.CreateString(Detail.curSeasonName);
            //convert bought item to vector
            VectorOffset voboughtItem = PlayerDetailData.CreateBoughtItemIDCollectionVector(fbb, Detail.boughtItemIDCollection.ToArray());
            // Lists are copied to arrays because the generated vector creators take arrays. The
            // element order in the list becomes the element order in the vector, and
            // LoadFromFlatBuffersData reads them back in that order.
            VectorOffset voRoomIDUlock = PlayerDetailData.CreateRoomIDUlockCollectionVector(fbb, Detail.roomIDUlockedCollection.ToArray());
            // One string offset per friend. The count comes from totalFriends, not from friendIDs,
            // so friendIDs must hold at least totalFriends entries or the indexing below throws.
            // With totalFriends 0 the array is empty and an empty vector is written.
            StringOffset[] Ids = new StringOffset[Detail.totalFriends];
            for (int i = 0; i < Detail.totalFriends; i++)
            {
                // Each friend ID becomes its own buffer string before the vector of those strings
                // can be made.
                Ids[i] = fbb.CreateString(Detail.friendIDs[i]);
            }
            // totalSeasons is a list of bools and goes into a bool vector. The three vectors that
            // follow are int vectors built from Detail's int lists.
            VectorOffset voTotalSeasons = PlayerDetailData.CreateTotalSeasonsVector(fbb, Detail.totalSeasons.ToArray());
          
            VectorOffset vowaveStar = PlayerDetailData.CreateSeasonWaveStarVector(fbb, Detail.seasonWaveStar.ToArray());
            VectorOffset vototalDiamond = PlayerDetailData.CreateSeasonWaveStarVector(fbb, Detail.totalDiamonds.ToArray());
            VectorOffset vototalReward = PlayerDetailData.CreateSeasonWaveStarVector(fbb, Detail.listTotalRewards.ToArray());
            // Built last among the vectors because it needs the string offsets gathered in Ids
            // above.
            VectorOffset voFriendIds = PlayerDetailData.CreateFriendIDsVector(fbb, Ids);
            // From here until EndPlayerDetailData, only scalar values, inline values and offsets
            // created earlier may be added.
            PlayerDetailData.StartPlayerDetailData(fbb);
            PlayerDetailData.AddProvider(fbb, sfProvider);
            // Each BigDouble is split into its numerator and exponent and written in place as a
            // FlatBigDouble. LoadFromFlatBuffersData rebuilds it with BigDouble.create from the
            // same two parts, so the pair is all that survives a save.
            PlayerDetailData.AddDiamond(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.diamond.numerator, Detail.diamond.exponent));
            PlayerDetailData.AddGas(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.gas.numerator, Detail.gas.exponent));
            PlayerDetailData.AddSurvivor(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.survivor.numerator, Detail.survivor.exponent));
            PlayerDetailData.AddPreviousSurvivor(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.previousSurvivor.numerator, Detail.previousSurvivor.exponent));
            // Plain scalars are copied as they are. On load each one is assigned straight back to
            // the Detail field of the same name.
            PlayerDetailData.AddLevel(fbb, Detail.level);
            PlayerDetailData.AddNoOfTap(fbb, Detail.noOfTap);
            PlayerDetailData.AddLuckySpinRemain(fbb, Detail.luckySpinRemain);
            PlayerDetailData.AddLuckSpineCummutative(fbb, Detail.luckSpineCummutative);
            PlayerDetailData.AddLastTimeUsedFogAway(fbb, Detail.lastTimeUsedFogAway);
            PlayerDetailData.AddLastTImeUsedMovingOn(fbb, Detail.lastTimeUsedMovingOn);
            PlayerDetailData.AddLastTimeUsedLuckySpinOffer(fbb, Detail.lastTimeUsedLuckySpinOffer);
            PlayerDetailData.AddLastTimeGetFreeChest(fbb, Detail.lastTimeGetFreeChest);
            PlayerDetailData.AddLuckySpinOfferTimeRemain(fbb, Detail.luckySpinOfferTimeRemain);
            PlayerDetailData.AddMakingCoffeeTimeCountDown(fbb, Detail.makingCoffeeTimeCountDown);
            PlayerDetailData.AddSaleManOfferTime(fbb, Detail.saleManOfferTime);
            PlayerDetailData.AddFirstTimeFacebookFriendsActivated(fbb, Detail.firstTimeFacebookFriendsActivated);
            PlayerDetailData.AddNextLevelExp(fbb, Detail.nextLevelExp);
            PlayerDetailData.AddToolbox(fbb, Detail.toolbox);
            // Gas totals use the same numerator/exponent split as the diamond, gas and survivor
            // values above.
            PlayerDetailData.AddTotalGasSinceLasTimeReset(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.totalGasSinceLastTimeReset.numerator, Detail.totalGasSinceLastTimeReset.exponent));
            PlayerDetailData.AddSessionGasEarning(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.sessionGasEarning.numerator, Detail.sessionGasEarning.exponent));
            PlayerDetailData.AddTotalLifeTimeGas(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.totalLifeTimeGas.numerator, Detail.totalLifeTimeGas.exponent));
            PlayerDetailData.AddGasPerSecond(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.gasPerSecond.numerator, Detail.gasPerSecond.exponent));
            PlayerDetailData.AddIsMovingOnUnlocked(fbb, Detail.isMovingOnUnlocked);
            PlayerDetailData.AddBoughtItemIDCollection(fbb, voboughtItem);
            PlayerDetailData.AddTotalRoomUnderTenUnlocked(fbb, Detail.totalRoomUnderTenUnlocked);
            PlayerDetailData.AddPreviousSurvivorFromLastTimeRestart(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Detail.previousSurvivorFromLastTimeRestart.numerator, Detail.previousSurvivorFromLastTimeRestart.exponent));
            PlayerDetailData.AddPauseTime(fbb, Detail.pauseTime);
            PlayerDetailData.AddRoomIDUlockCollection(fbb, voRoomIDUlock);
            PlayerDetailData.AddTotalOfLosingBattle(fbb, Detail.totalOfLosingBattle);
            PlayerDetailData.AddTotalOfWinnignBattle(fbb, Detail.totalOfWinningBattle);
            // The friend count is stored separately from the vector of IDs. On load this stored
            // number, not the vector length, decides how many IDs are read back, so the two must
            // agree.
            PlayerDetailData.AddTotalFriends(fbb, Detail.totalFriends);            
            PlayerDetailData.AddFriendIDs(fbb, voFriendIds);
            PlayerDetailData.AddLastTimeBattle(fbb, Detail.lastTimeBattle);
            PlayerDetailData.AddLastTimeGetDailyReward(fbb, Detail.lastTimeGetDailyReward);
            PlayerDetailData.AddCurrentDailyReward(fbb, Detail.currentDailyReward);
            PlayerDetailData.AddBeingBattleBonusReward(fbb, Detail.beingBattleBonusReward);
            PlayerDetailData.AddUniqueToolBox(fbb, Detail.uniqueToolBox);
            PlayerDetailData.AddNextMovingRewardChest(fbb, Detail.nextMovingRewardChest);
            PlayerDetailData.AddTotalCommonChestOpened(fbb, Detail.totalCommonChestOpened);
            PlayerDetailData.AddTotalRareChestOpened(fbb, Detail.totalRareChestOpened);
            PlayerDetailData.AddTotalLegendaryChestOpened(fbb, Detail.totalLegendaryChestOpened);
            PlayerDetailData.AddMovingOnRareChestRate(fbb, Detail.movingOnRareChestRate);
            PlayerDetailData.AddMaxTotalRoomUnlock(fbb, Detail.maxTotalRoomUnlock);
            PlayerDetailData.AddCurrentRank(fbb, Detail.currentRank);
            PlayerDetailData.AddTotalStar(fbb, Detail.totalStar);
            PlayerDetailData.AddLeagueId(fbb, Detail.leagueId);
            PlayerDetailData.AddIsChangeVer(fbb, Detail.isChangeVer);
            PlayerDetailData.AddCheckNewSeason(fbb, Detail.checkNewSeason);
            PlayerDetailData.AddSeasonId(fbb, Detail.seasonId);
            PlayerDetailData.AddOldRank(fbb, Detail.oldRank);
            PlayerDetailData.AddOldLeagueId(fbb, Detail.oldLeagueId);
            PlayerDetailData.AddOldSeasonScore(fbb, Detail.oldSeasonScore );
            PlayerDetailData.AddOldSeasonId(fbb, Detail.oldSeasonId);
            PlayerDetailData.AddOldSeasonName(fbb, sfOldSeasonName);
            PlayerDetailData.AddCurSeasonName(fbb, sfCurSeasonName);
            PlayerDetailData.AddCurrentSeasonWave(fbb, Detail.currentSeasonWave);
            PlayerDetailData.AddSeasonWaveStar(fbb, vowaveStar);
            PlayerDetailData.AddPlayerName(fbb, sfPlayerName);
            PlayerDetailData.AddTotalDiamonds(fbb, vototalDiamond);
            PlayerDetailData.AddTotalSeasons(fbb, voTotalSeasons);
            PlayerDetailData.AddPlayerName(fbb, sfPlayerName);
            PlayerDetailData.AddListTotalRewards(fbb, vototalReward);
            PlayerDetailData.AddLastSeasonCollectReward(fbb, Detail.lastSeasonCollectReward);
            // Closes the table and returns its offset for ToFlatBuffersOffset to pass to the root.
            return PlayerDetailData.EndPlayerDetailData(fbb);
        }

        /// <summary>
        /// Builds the GlobalBonusData table from Bonus. Nothing in it is a string or vector, so it
        /// can start immediately. The only non-scalar values are the two BigDoubles written inline
        /// as numerator/exponent pairs.
        /// </summary>
        public Offset<GlobalBonusData> GetGlobalBonusDataOffset (FlatBufferBuilder fbb) {
            GlobalBonusData.StartGlobalBonusData(fbb);
            GlobalBonusData.AddPermamentProfitBonus (fbb, Bonus.PermamentProfitBonus);
            GlobalBonusData.AddProfitBonus(fbb, Bonus.ProfitBonus);
            // Written inline, like the Detail big numbers, and restored on load by
            // BigDouble.create from the same numerator and exponent.
            GlobalBonusData.AddTotalSurivorProfitBonus(fbb, FlatBigDouble.CreateFlatBigDouble (fbb, Bonus.TotalSurivorProfitBonus.numerator, Bonus.TotalSurivorProfitBonus.exponent));
            GlobalBonusData.AddLoadingTimeBonus(fbb, Bonus.LoadingTimeBonus);
            GlobalBonusData.AddSurvivorProfitBonus(fbb, Bonus.SurvivorProfitBonus );
            GlobalBonusData.AddIsApplyFogAway(fbb, Bonus.IsApplyFogAway );
            GlobalBonusData.AddIsCoffeeTimeActivated(fbb, Bonus.IsCoffeeTimeActivated );
            GlobalBonusData.AddIsFacebookFriendsActivated(fbb, Bonus.IsFacebookFriendsActivated);
            GlobalBonusData.AddCoffeeTimeCountDownRemain(fbb, Bonus.CoffeeTimeCountDownRemain);
            GlobalBonusData.AddCoffeeTimeGasProduced(fbb, FlatBigDouble.CreateFlatBigDouble(fbb, Bonus.CoffeeTimeGasProduced.numerator, Bonus.CoffeeTimeGasProduced.exponent));
            GlobalBonusData.AddFogAwayTimeRemain(fbb, Bonus.FogAwayTimeRemain);
            GlobalBonusData.AddProfitBonusPerFBFriend(fbb, Bonus.ProfitBonusPerFBFriend );
            GlobalBonusData.AddFacebookTimeRemain(fbb, Bonus.FacebookTimeRemain);
            GlobalBonusData.AddIsSuperCoffeeTimeAvailable(fbb, Bonus.IsSuperCoffeeTimeAvailable );
            return GlobalBonusData.EndGlobalBonusData(fbb);
        }

        /// <summary>
        /// Builds the VehicleData table from Car. Both names are turned into buffer strings before
        /// the table starts, and the level and distance bonus follow as scalars.
        /// </summary>
        public Offset<VehicleData> GetVehicleOffset (FlatBufferBuilder fbb) {
            StringOffset sfName = fbb.CreateString (Car.Name);
            StringOffset sfDisplayName = fbb.CreateString (Car.DisplayName);
            VehicleData.StartVehicleData(fbb);
            VehicleData.AddName(fbb, sfName);
            VehicleData.AddDisplayName(fbb, sfDisplayName);
            VehicleData.AddLevel(fbb, Car.Level);
            VehicleData.AddDistanceBonus(fbb, Car.DistanceBonus);
            return VehicleData.EndVehicleData(fbb);
        }

        /// <summary>
        /// Builds the table for the Tap section. The section object is named Tap while the schema
        /// types and fields use Tab, so TotalTapSinceGameStart is stored in TotalTabSinceGameStart
        /// and read back from it.
        /// </summary>
        public Offset<TabBonusData> GetTabBonusDataOffSet (FlatBufferBuilder fbb) {
            TabBonusData.StartTabBonusData(fbb);
            TabBonusData.AddLevel(fbb, Tap.Level);
            TabBonusData.AddProfitBonus(fbb, Tap.ProfitBonus);
            TabBonusData.AddTotalTabSinceGameStart(fbb, Tap.TotalTapSinceGameStart);
            return TabBonusData.EndTabBonusData(fbb);
        }

        /// <summary>
        /// Builds PlayerOtherInformationData from OtherInfo. Its three string fields are created
        /// before the table opens, and everything else is a scalar or an inline big number.
        /// </summary>
        public Offset<PlayerOtherInformationData> GetPlayerOtherInfomtionData (FlatBufferBuilder fbb) {
            StringOffset playerID = fbb.CreateString (OtherInfo.PlayerID);
            StringOffset facebookID = fbb.CreateString(OtherInfo.FacebookID);
            StringOffset sfslot2Name = fbb.CreateString(OtherInfo.slot2WeaponName);
            PlayerOtherInformationData.StartPlayerOtherInformationData(fbb);
            PlayerOtherInformationData.AddWatchingAdsTimes(fbb, OtherInfo.WatchingAdsTimes);
            PlayerOtherInformationData.AddTotalYoloBoostUsed(fbb, OtherInfo.TotalYoloBoostUsed);
            PlayerOtherInformationData.AddTotalCoffeTimeUsed(fbb, OtherInfo.TotalCoffeTimeUsed);
            PlayerOtherInformationData.AddTotalLuckySpinUsed(fbb, OtherInfo.TotalLuckySpinUsed);
            PlayerOtherInformationData.AddTotalBlueBoxOpened(fbb, OtherInfo.TotalBlueBoxOpened);
            PlayerOtherInformationData.AddLifeTimeMovingOnFinished(fbb, OtherInfo.LifeTimeMovingOnFinished);
            PlayerOtherInformationData.AddLastTimeUseDailyDouble(fbb, OtherInfo.LastTimeUseDailyDouble);
            PlayerOtherInformationData.AddLifeTimeTap(fbb, OtherInfo.LifeTimeTap);
            PlayerOtherInformationData.AddLifeTimeZombiesKilled(fbb, OtherInfo.LifeTimeZombiesKilled);
            PlayerOtherInformationData.AddDifferentRoom(fbb, OtherInfo.DifferentRoom);
            PlayerOtherInformationData.AddTotalInvitedFriends(fbb, OtherInfo.TotalInvitedFriends);
            PlayerOtherInformationData.AddIsUnlocked9thRoom(fbb, OtherInfo.IsUnlocked9thRoom);
            PlayerOtherInformationData.AddAlReadyOpenedGame(fbb, OtherInfo.AlReadyOpenedGame);
            PlayerOtherInformationData.AddFirstTimeUseMovingOn(fbb, OtherInfo.FirstTimeUseMovingOn);
            PlayerOtherInformationData.AddTotalSpecialBoxOpened(fbb, OtherInfo.TotalSpecialBoxOpened);
            PlayerOtherInformationData.AddTotalOneBoxGasOpened(fbb, OtherInfo.TotalOneBoxGasOpened);
            PlayerOtherInformationData.AddPlayerLoginTime(fbb, OtherInfo.PlayerLoginTime);
            PlayerOtherInformationData.AddIsShowedFlyZombie(fbb, OtherInfo.IsShowedFlyZombie);
            PlayerOtherInformationData.AddFirstTimeLoginFacebookSucceed(fbb, OtherInfo.FirstTimeLoginFacebookSucceed);
            PlayerOtherInformationData.AddFirstTimeClickOnAddFriendButton(fbb, OtherInfo.FirstTimeClickOnAddFriendButton);
            PlayerOtherInformationData.AddFirstTimeClickOnLuckyWheelButton(fbb, OtherInfo.FirstTimeClickOnLuckyWheelButton);
            PlayerOtherInformationData.AddFirstTimeUnlocked9thRoom(fbb, OtherInfo.FirstTimeUnlocked9thRoom);
            PlayerOtherInformationData.AddLastIdleTime(fbb, OtherInfo.LastIdleTime);
            // The DateTime is stored as its tick count. LoadFromFlatBuffersData rebuilds it with
            // new DateTime(ticks), which restores the same instant but with
            // DateTimeKind.Unspecified, so the original Kind is not kept.
            PlayerOtherInformationData.AddTimeStartGame(fbb, OtherInfo.timeStartGame.Ticks);
            PlayerOtherInformationData.AddTotalTimePlayed(fbb, OtherInfo.TotalTimePlayed);
            PlayerOtherInformationData.AddTotalLuckyWheelUsed(fbb, OtherInfo.TotalLuckyWheelUsed);
            PlayerOtherInformationData.AddTotalFlyingZombieKilled(fbb, OtherInfo.TotalFlyingZombieKilled);
            // The schema field ends in an extra L (TotalDailyDoubleUsedL), and the load side reads
            // the same name back into TotalDailyDoubleUsed.
            PlayerOtherInformationData.AddTotalDailyDoubleUsedL(fbb, OtherInfo.TotalDailyDoubleUsed);
            // The one big number in this section, split into numerator and exponent like the
            // others.
            PlayerOtherInformationData.AddTotalDiamondsSpent(fbb, FlatBigDouble.CreateFlatBigDouble (fbb, OtherInfo.TotalDiamondsSpent.numerator, OtherInfo.TotalDiamondsSpent.exponent));
            PlayerOtherInformationData.AddNumberOfSmallPackBought(fbb, OtherInfo.NumberOfSmallPackBought);
            PlayerOtherInformationData.AddNumberOfMediumPackBought(fbb, OtherInfo.NumberOfMediumPackBought);
            PlayerOtherInformationData.AddNumberOfPopularPackBought(fbb, OtherInfo.NumberOfPopularPackBought);
            PlayerOtherInformationData.AddNumberOfBestValueBought(fbb, OtherInfo.NumberOfBestValueBought);
            PlayerOtherInformationData.AddNumberOfOneBoxGas(fbb, OtherInfo.NumberOfOneBoxGas);
            // The player and account ID offsets were created before the table started and are
            // attached here by offset.
            PlayerOtherInformationData.AddPlayerID(fbb, playerID);
            PlayerOtherInformationData.AddFacebookID(fbb, facebookID);
            PlayerOtherInformationData.AddTotalSurvivorSinceGameStarted(fbb, OtherInfo.TotalSurvivorSinceGameStarted);
            PlayerOtherInformationData.AddTotalSurvivorUsed(fbb, OtherInfo.TotalSurvivorUsed);
            PlayerOtherInformationData.AddIsShowedManagerInstruction(fbb, OtherInfo.IsShowedManagerInstruction);
            PlayerOtherInformationData.AddIsShowedWorkShopManagerInstruction(fbb, OtherInfo.IsShowedWorkShopManagerInstruction);
            PlayerOtherInformationData.AddVariableShopSlot1Type(fbb, OtherInfo.variableShopSlot1Type);
            PlayerOtherInformationData.AddVariableShopSlot2Type(fbb, OtherInfo.variableShopSlot2Type);
            PlayerOtherInformationData.AddVariableShopLastDateRefreshSlot1(fbb, OtherInfo.variableShopLastDateRefreshSlot1);
            PlayerOtherInformationData.AddVariableShopLastDateRefreshSlot2(fbb, OtherInfo.variableShopLastDateRefreshSlot2);
            // Uses the slot-two weapon name string created before the table was opened.
            PlayerOtherInformationData.AddSlot2WeaponName(fbb, sfslot2Name);
            PlayerOtherInformationData.AddBoughtStarterPack(fbb, OtherInfo.boughtStarterPack);
            PlayerOtherInformationData.AddSlot1BoughtTime(fbb, OtherInfo.slot1BoughtTime);
            PlayerOtherInformationData.AddSlot2BoughtTime(fbb, OtherInfo.slot2BoughtTime);
            PlayerOtherInformationData.AddSlot1RoomId(fbb, OtherInfo.slot1RoomId);
            PlayerOtherInformationData.AddTotalMoneyUsed(fbb, OtherInfo.totalMoneyUsed);
            PlayerOtherInformationData.AddTotalNormalChestNotOpened(fbb, OtherInfo.totalNormalChestNotOpened);
            PlayerOtherInformationData.AddTotalRareChestNotOpened(fbb, OtherInfo.totalRareChestNotOpened);
            PlayerOtherInformationData.AddTotalLegendaryChestNotOpened(fbb, OtherInfo.totalLegendaryChestNotOpened);
            return PlayerOtherInformationData.EndPlayerOtherInformationData(fbb);
        }

        /// <summary>
        /// Builds the three-flag settings table. It has no strings, so it starts at once.
        /// </summary>
        public Offset<PlayerSettingsConfigData> GetPlayerSettingConfigData (FlatBufferBuilder fbb) {
            PlayerSettingsConfigData.StartPlayerSettingsConfigData(fbb);
            PlayerSettingsConfigData.AddIsMusic(fbb, Settings.isMusic);
            PlayerSettingsConfigData.AddIsSoundFX(fbb, Settings.isSoundFX);
            PlayerSettingsConfigData.AddIsNotification(fbb, Settings.isNotification);
            return PlayerSettingsConfigData.EndPlayerSettingsConfigData(fbb);
        }

        /// <summary>
        /// Builds a standalone LastTimePlayedData table whose single field is the constant 0,
        /// independent of any player state. ToFlatBuffersOffset does not include it in the root
        /// table.
        /// </summary>
        public Offset<LastTimePlayedData> GetLastTimePlayerData (FlatBufferBuilder fbb) {
            LastTimePlayedData.StartLastTimePlayedData(fbb);
            LastTimePlayedData.AddLastTime(fbb, 0);
            return LastTimePlayedData.EndLastTimePlayedData(fbb);
        }

        /// <summary>
        /// Builds the tutorial table from Tutorial's flags and its open-chest state. No strings are
        /// involved.
        /// </summary>
        public Offset<TutorialProgressionData> GetTutorialProgressionData (FlatBufferBuilder fbb) {
            TutorialProgressionData.StartTutorialProgressionData(fbb);
            TutorialProgressionData.AddIsDone(fbb, Tutorial.IsDone);
            TutorialProgressionData.AddIsShowSurvivorStep(fbb, Tutorial.IsShowSurvivorStep);
            TutorialProgressionData.AddIsShowChestShopStep(fbb, Tutorial.IsShowChestShopStep);
            TutorialProgressionData.AddIsShowBluePrintStep(fbb, Tutorial.IsShowBluePrintStep);
            TutorialProgressionData.AddIsShowFirstTimeBattleStep(fbb, Tutorial.IsShowFirstTimeBattleStep);
            // The schema field name drops the final letter of Step (IsShowFirstTimeWinBattleSte).
            // The load side reads the same name.
            TutorialProgressionData.AddIsShowFirstTimeWinBattleSte(fbb, Tutorial.IsShowFirstTimeWinBattleStep);
            TutorialProgressionData.AddIsShowFirstTimeOpenChest(fbb, Tutorial.IsShowFirstTimeOpenChest);
            // The open-chest state is saved as stored. On load a value above zero also forces
            // IsShowChestShopStep on.
            TutorialProgressionData.AddFirstTimeOpenChestState(fbb, Tutorial.FirstTimeOpenChestState);            
            return TutorialProgressionData.EndTutorialProgressionData(fbb);
        }
        /// <summary>
        /// Builds the analytics purchase table from ExtraInfoForAnalytic. It has scalar fields
        /// only.
        /// </summary>
        public Offset<ExtraInformationForAnalyticData> GetExtraInfomationForAnalytic(FlatBufferBuilder fbb)
        {
            ExtraInformationForAnalyticData.StartExtraInformationForAnalyticData(fbb);
            ExtraInformationForAnalyticData.AddLuckyWheelBought(fbb, ExtraInfoForAnalytic.LuckyWheelBought);
            ExtraInformationForAnalyticData.AddYoloBought(fbb, ExtraInfoForAnalytic.YoloBought);
            ExtraInformationForAnalyticData.AddCoffeeBought(fbb, ExtraInfoForAnalytic.CoffeeBought);
            ExtraInformationForAnalyticData.AddAlmightyFingerBought(fbb, ExtraInfoForAnalytic.AlmightyFingerBought);
            ExtraInformationForAnalyticData.AddCarUpgradeBought(fbb, ExtraInfoForAnalytic.CarUpgradeBought);
            ExtraInformationForAnalyticData.AddBlueprintsBought(fbb, ExtraInfoForAnalytic.BlueprintsBought);
            ExtraInformationForAnalyticData.AddUniqueBlueprintBought(fbb, ExtraInfoForAnalytic.UniqueBlueprintBought);
            ExtraInformationForAnalyticData.AddMove4hoursBought(fbb, ExtraInfoForAnalytic.Move4hoursBought);
            ExtraInformationForAnalyticData.AddMove24hoursBought(fbb, ExtraInfoForAnalytic.Move24hoursBought);
            ExtraInformationForAnalyticData.AddCollectWithoutRestartingBought(fbb, ExtraInfoForAnalytic.CollectWithoutRestartingBought);
            ExtraInformationForAnalyticData.AddPermanentProfitx3Bought(fbb, ExtraInfoForAnalytic.PermanentProfitx3Bought);
            ExtraInformationForAnalyticData.AddMove7daysBought(fbb, ExtraInfoForAnalytic.Move7daysBought);
            return ExtraInformationForAnalyticData.EndExtraInformationForAnalyticData(fbb);
        }
        /// <summary>
        /// Interprets the buffer at its current position as the root PlayerSaveData table.
        /// FlatBuffers accessors read lazily from the buffer, so the buffer must stay unchanged
        /// until LoadFromFlatBuffersData has copied the values out.
        /// </summary>
        public override PlayerSaveData ToFlatBuffersData (ByteBuffer bb)
		{
			return PlayerSaveData.GetRootAsPlayerSaveData (bb);
		}

		/// <summary>
		/// Copies the stored fields of each section into the existing section objects. Lists are
		/// rebuilt, big numbers are recreated from their numerator/exponent pairs, and the tick
		/// count becomes a DateTime. It then fills in two derived values: the tutorial chest-shop
		/// flag and, when it is zero, the next moving reward chest.
		/// </summary>
		public override void LoadFromFlatBuffersData (PlayerSaveData data)
		{
            Detail.provider = data.Detail.Provider;
            // Rebuilds the BigDouble from the two parts written by GetPlayerDetailOffset. The same
            // pattern restores every other big number in this method.
            Detail.diamond = BigDouble.create(data.Detail.Diamond.Numerator,data.Detail.Diamond.Exponent);
            Detail.gas = BigDouble.create(data.Detail.Gas.Numerator,data.Detail.Gas.Exponent);
            Detail.survivor = BigDouble.create(data.Detail.Survivor.Numerator, data.Detail.Survivor.Exponent);
            Detail.previousSurvivor = BigDouble.create(data.Detail.PreviousSurvivor.Numerator,data.Detail.PreviousSurvivor.Exponent);
            Detail.level = data.Detail.Level;
            Detail.noOfTap = data.Detail.NoOfTap;
            Detail.luckySpinRemain = data.Detail.LuckySpinRemain;
            Detail.luckSpineCummutative = data.Detail.LuckSpineCummutative;
            Detail.lastTimeUsedFogAway = data.Detail.LastTimeUsedFogAway;
            Detail.lastTimeUsedMovingOn = data.Detail.LastTImeUsedMovingOn;
            Detail.lastTimeUsedLuckySpinOffer = data.Detail.LastTimeUsedLuckySpinOffer;
            Detail.lastTimeGetFreeChest = data.Detail.LastTimeGetFreeChest;
            Detail.luckySpinOfferTimeRemain= data.Detail.LuckySpinOfferTimeRemain;
            Detail.makingCoffeeTimeCountDown = data.Detail.MakingCoffeeTimeCountDown;
            Detail.saleManOfferTime = data.Detail.SaleManOfferTime;
            Detail.firstTimeFacebookFriendsActivated = data.Detail.FirstTimeFacebookFriendsActivated;
            Detail.nextLevelExp = data.Detail.NextLevelExp;
            Detail.toolbox = data.Detail.Toolbox;
            Detail.totalGasSinceLastTimeReset = BigDouble.create(data.Detail.TotalGasSinceLasTimeReset.Numerator, data.Detail.TotalGasSinceLasTimeReset.Exponent);
            Detail.sessionGasEarning = BigDouble.create(data.Detail.SessionGasEarning.Numerator, data.Detail.SessionGasEarning.Exponent);
            Detail.totalLifeTimeGas = BigDouble.create(data.Detail.TotalLifeTimeGas.Numerator, data.Detail.TotalLifeTimeGas.Exponent);
            Detail.gasPerSecond = BigDouble.create(data.Detail.GasPerSecond.Numerator, data.Detail.GasPerSecond.Exponent);
            Detail.isMovingOnUnlocked = data.Detail.IsMovingOnUnlocked;
            // Each list is replaced with a new instance rather than cleared. Code that kept a
            // reference to the old list will not see the loaded values.
            Detail.boughtItemIDCollection = new List<int>();
			// Reads the vector element by element up to its stored length. An empty vector gives
			// an empty list.
			for (int i = 0; i < data.Detail.BoughtItemIDCollectionLength; ++i) {
				Detail.boughtItemIDCollection.Add (data.Detail.GetBoughtItemIDCollection(i));
			}
            Detail.totalOfLosingBattle = data.Detail.TotalOfLosingBattle;
            Detail.totalOfWinningBattle = data.Detail.TotalOfWinnignBattle;
            // The array is sized by the stored count, and GetFriendIDs is read for each index
            // below it. A save whose count is larger than its vector of IDs would make these reads
            // go past the vector.
            Detail.totalFriends = data.Detail.TotalFriends;
            Detail.friendIDs = new string[Detail.totalFriends];
            for (int i = 0; i < Detail.totalFriends; ++i) {
				Detail.friendIDs[i] = data.Detail.GetFriendIDs (i);
			}
			Detail.totalRoomUnderTenUnlocked = data.Detail.TotalRoomUnderTenUnlocked;
            Detail.previousSurvivorFromLastTimeRestart = BigDouble.create(data.Detail.PreviousSurvivorFromLastTimeRestart.Numerator, data.Detail.PreviousSurvivorFromLastTimeRestart.Exponent);
            Detail.pauseTime = data.Detail.PauseTime;
            // Restored as a fresh list in vector order, matching how it was written from
            // roomIDUlockedCollection.
            Detail.roomIDUlockedCollection = new List<int> ();
			for (int i = 0; i < data.Detail.RoomIDUlockCollectionLength; ++i) {
				Detail.roomIDUlockedCollection.Add (data.Detail.GetRoomIDUlockCollection (i));
			}
            Detail.lastTimeBattle = data.Detail.LastTimeBattle;
            Detail.lastTimeGetDailyReward = data.Detail.LastTimeGetDailyReward;
            Detail.currentDailyReward = data.Detail.CurrentDailyReward;
            Detail.beingBattleBonusReward = data.Detail.BeingBattleBonusReward;
            Detail.uniqueToolBox = data.Detail.UniqueToolBox;
            Detail.nextMovingRewardChest = data.Detail.NextMovingRewardChest;
            Detail.totalCommonChestOpened = data.Detail.TotalCommonChestOpened;
            Detail.totalRareChestOpened = data.Detail.TotalRareChestOpened;
            Detail.totalLegendaryChestOpened = data.Detail.TotalLegendaryChestOpened;
            Detail.movingOnRareChestRate = data.Detail.MovingOnRareChestRate;
            Detail.maxTotalRoomUnlock = data.Detail.MaxTotalRoomUnlock;
            Detail.currentRank = data.Detail.CurrentRank;            
            Detail.curSeasonName = data.Detail.CurSeasonName;
            Detail.seasonId = data.Detail.SeasonId;
            Detail.leagueId = data.Detail.LeagueId;
            Detail.isChangeVer = data.Detail.IsChangeVer;
            Detail.checkNewSeason = data.Detail.CheckNewSeason;
            Detail.currentSeasonWave = data.Detail.CurrentSeasonWave;
            Detail.seasonWaveStar = new List<int>();
            for (int i = 0; i < data.Detail.SeasonWaveStarLength; ++i)
            {
                Detail.seasonWaveStar.Add(data.Detail.GetSeasonWaveStar(i));
            }
            // A bool list, filled in saved order just like the three int lists after it.
            Detail.totalSeasons = new List<bool>();
            for (int i = 0; i < data.Detail.TotalSeasonsLength; i++)
            {
                Detail.totalSeasons.Add(data.Detail.GetTotalSeasons(i));
            }

            Detail.totalDiamonds = new List<int>();
            for (int i = 0; i < data.Detail.TotalDiamondsLength; i++)
            {
                Detail.totalDiamonds.Add(data.Detail.GetTotalDiamonds(i));
            }

            Detail.listTotalRewards = new List<int>();
            for (int i = 0; i < data.Detail.ListTotalRewardsLength; i++)
            {
                Detail.listTotalRewards.Add(data.Detail.GetListTotalRewards(i));
            }
            Detail.oldRank = data.Detail.OldRank;
            Detail.oldLeagueId = data.Detail.OldLeagueId;            
            Detail.oldSeasonId = data.Detail.OldSeasonId;
            Detail.oldSeasonName = data.Detail.OldSeasonName;
            Detail.oldSeasonScore = data.Detail.OldSeasonScore;
            Detail.playerName = data.Detail.PlayerName;           
            Detail.lastSeasonCollectReward = data.Detail.LastSeasonCollectReward;

			// Global bonus values are copied field by field. The two big numbers among them are
			// rebuilt with BigDouble.create.
			Bonus.PermamentProfitBonus = data.GlobalBonus.PermamentProfitBonus;
			Bonus.ProfitBonus = data.GlobalBonus.ProfitBonus;
			Bonus.TotalSurivorProfitBonus = BigDouble.create(data.GlobalBonus.TotalSurivorProfitBonus.Numerator, data.GlobalBonus.TotalSurivorProfitBonus.Exponent);
			Bonus.LoadingTimeBonus = data.GlobalBonus.LoadingTimeBonus;
			Bonus.SurvivorProfitBonus = data.GlobalBonus.SurvivorProfitBonus;
			Bonus.IsApplyFogAway = data.GlobalBonus.IsApplyFogAway;
			Bonus.IsCoffeeTimeActivated = data.GlobalBonus.IsCoffeeTimeActivated;
			Bonus.IsFacebookFriendsActivated = data.GlobalBonus.IsFacebookFriendsActivated;
			Bonus.CoffeeTimeCountDownRemain = data.GlobalBonus.CoffeeTimeCountDownRemain;
            Bonus.CoffeeTimeGasProduced = BigDouble.create(data.GlobalBonus.CoffeeTimeGasProduced.Numerator, data.GlobalBonus.CoffeeTimeGasProduced.Exponent);
			Bonus.FogAwayTimeRemain = data.GlobalBonus.FogAwayTimeRemain;
			Bonus.ProfitBonusPerFBFriend = data.GlobalBonus.ProfitBonusPerFBFriend;
			Bonus.FacebookTimeRemain = data.GlobalBonus.FacebookTimeRemain;
			Bonus.IsSuperCoffeeTimeAvailable = data.GlobalBonus.IsSuperCoffeeTimeAvailable;

			// The vehicle names come back as strings read from the buffer, and the level and
			// distance bonus are copied as scalars.
			Car.Name = data.Vehicle.Name;
			Car.DisplayName = data.Vehicle.DisplayName;
			Car.Level = data.Vehicle.Level;
			Car.DistanceBonus = data.Vehicle.DistanceBonus;

			// Reads the Tab-named schema fields back into the Tap section.
			Tap.Level = data.TabBonus.Level;
			Tap.ProfitBonus = data.TabBonus.ProfitBonus;
			Tap.TotalTapSinceGameStart = data.TabBonus.TotalTabSinceGameStart;

			// OtherInfo is restored field by field under the same names used when it was written.
			OtherInfo.WatchingAdsTimes = data.PlayerOtherInformation.WatchingAdsTimes;
			OtherInfo.TotalYoloBoostUsed = data.PlayerOtherInformation.TotalYoloBoostUsed;
			OtherInfo.TotalCoffeTimeUsed = data.PlayerOtherInformation.TotalCoffeTimeUsed;
			OtherInfo.TotalLuckySpinUsed = data.PlayerOtherInformation.TotalLuckySpinUsed;
			OtherInfo.TotalBlueBoxOpened = data.PlayerOtherInformation.TotalBlueBoxOpened;
			OtherInfo.LifeTimeMovingOnFinished = data.PlayerOtherInformation.LifeTimeMovingOnFinished;
			OtherInfo.LastTimeUseDailyDouble = data.PlayerOtherInformation.LastTimeUseDailyDouble;
			OtherInfo.LifeTimeTap = data.PlayerOtherInformation.LifeTimeTap;
			OtherInfo.LifeTimeZombiesKilled = data.PlayerOtherInformation.LifeTimeZombiesKilled;
			OtherInfo.DifferentRoom = data.PlayerOtherInformation.DifferentRoom;
			OtherInfo.TotalInvitedFriends = data.PlayerOtherInformation.TotalInvitedFriends;
			OtherInfo.IsUnlocked9thRoom = data.PlayerOtherInformation.IsUnlocked9thRoom;
			OtherInfo.AlReadyOpenedGame = data.PlayerOtherInformation.AlReadyOpenedGame;
			OtherInfo.FirstTimeUseMovingOn = data.PlayerOtherInformation.FirstTimeUseMovingOn;
			OtherInfo.TotalSpecialBoxOpened = data.PlayerOtherInformation.TotalSpecialBoxOpened;
			OtherInfo.TotalOneBoxGasOpened = data.PlayerOtherInformation.TotalOneBoxGasOpened;
			OtherInfo.PlayerLoginTime = data.PlayerOtherInformation.PlayerLoginTime;
			OtherInfo.IsShowedFlyZombie = data.PlayerOtherInformation.IsShowedFlyZombie;
			OtherInfo.FirstTimeLoginFacebookSucceed = data.PlayerOtherInformation.FirstTimeLoginFacebookSucceed;
			OtherInfo.FirstTimeClickOnAddFriendButton = data.PlayerOtherInformation.FirstTimeClickOnAddFriendButton;
			OtherInfo.FirstTimeClickOnLuckyWheelButton = data.PlayerOtherInformation.FirstTimeClickOnLuckyWheelButton;
			OtherInfo.FirstTimeUnlocked9thRoom = data.PlayerOtherInformation.FirstTimeUnlocked9thRoom;
			OtherInfo.LastIdleTime = data.PlayerOtherInformation.LastIdleTime;
			// Turns the saved tick count back into a DateTime. Example: a value saved from a
			// DateTime with 5 ticks loads as new DateTime(5), the same instant with an unspecified
			// Kind.
			OtherInfo.timeStartGame = new DateTime(data.PlayerOtherInformation.TimeStartGame);
			OtherInfo.TotalTimePlayed = data.PlayerOtherInformation.TotalTimePlayed;
			OtherInfo.TotalLuckyWheelUsed = data.PlayerOtherInformation.TotalLuckyWheelUsed;
			OtherInfo.TotalFlyingZombieKilled = data.PlayerOtherInformation.TotalFlyingZombieKilled;
			OtherInfo.TotalDailyDoubleUsed = data.PlayerOtherInformation.TotalDailyDoubleUsedL;
            OtherInfo.TotalDiamondsSpent = BigDouble.create(data.PlayerOtherInformation.TotalDiamondsSpent.Numerator, data.PlayerOtherInformation.TotalDiamondsSpent.Exponent);
			OtherInfo.NumberOfSmallPackBought = data.PlayerOtherInformation.NumberOfSmallPackBought;
			OtherInfo.NumberOfMediumPackBought = data.PlayerOtherInformation.NumberOfMediumPackBought;
			OtherInfo.NumberOfPopularPackBought = data.PlayerOtherInformation.NumberOfPopularPackBought;
			OtherInfo.NumberOfBestValueBought = data.PlayerOtherInformation.NumberOfBestValueBought;
			OtherInfo.NumberOfOneBoxGas = data.PlayerOtherInformation.NumberOfOneBoxGas;
			OtherInfo.PlayerID = data.PlayerOtherInformation.PlayerID;
			OtherInfo.FacebookID = data.PlayerOtherInformation.FacebookID;
			OtherInfo.TotalSurvivorSinceGameStarted = data.PlayerOtherInformation.TotalSurvivorSinceGameStarted;
			OtherInfo.TotalSurvivorUsed = data.PlayerOtherInformation.TotalSurvivorUsed;
			OtherInfo.IsShowedManagerInstruction = data.PlayerOtherInformation.IsShowedManagerInstruction;
			OtherInfo.IsShowedWorkShopManagerInstruction = data.PlayerOtherInformation.IsShowedWorkShopManagerInstruction;
			OtherInfo.variableShopSlot1Type = data.PlayerOtherInformation.VariableShopSlot1Type;
			OtherInfo.variableShopSlot2Type = data.PlayerOtherInformation.VariableShopSlot2Type;
			OtherInfo.variableShopLastDateRefreshSlot1 = data.PlayerOtherInformation.VariableShopLastDateRefreshSlot1;
			OtherInfo.variableShopLastDateRefreshSlot2 = data.PlayerOtherInformation.VariableShopLastDateRefreshSlot2;
			OtherInfo.slot2WeaponName = data.PlayerOtherInformation.Slot2WeaponName;
			OtherInfo.boughtStarterPack = data.PlayerOtherInformation.BoughtStarterPack;
			OtherInfo.slot1BoughtTime = data.PlayerOtherInformation.Slot1BoughtTime;
			OtherInfo.slot2BoughtTime = data.PlayerOtherInformation.Slot2BoughtTime;
			OtherInfo.slot1RoomId = data.PlayerOtherInformation.Slot1RoomId;
			OtherInfo.totalMoneyUsed = data.PlayerOtherInformation.TotalMoneyUsed;
			OtherInfo.totalNormalChestNotOpened = data.PlayerOtherInformation.TotalNormalChestNotOpened;
			OtherInfo.totalRareChestNotOpened = data.PlayerOtherInformation.TotalRareChestNotOpened;
			OtherInfo.totalLegendaryChestNotOpened = data.PlayerOtherInformation.TotalLegendaryChestNotOpened;

			// The three settings flags are copied unchanged.
			Settings.isMusic = data.PlayerSettingsConfig.IsMusic;
			Settings.isSoundFX = data.PlayerSettingsConfig.IsSoundFX;
			Settings.isNotification = data.PlayerSettingsConfig.IsNotification;

            // Tutorial flags are copied, but IsShowChestShopStep may be overridden just below.
            Tutorial.IsDone = data.Tutorial.IsDone;
			Tutorial.IsShowSurvivorStep = data.Tutorial.IsShowSurvivorStep;
 			Tutorial.IsShowChestShopStep = data.Tutorial.IsShowChestShopStep;
            // A positive open-chest state means that step has started, so the chest-shop step is
            // marked shown even if the saved flag was false. Example: saved flag false with state
            // 2 loads as true. With state 0 or below, the saved flag is kept.
            if(data.Tutorial.FirstTimeOpenChestState > 0)
            {
                Tutorial.IsShowChestShopStep = true;
            }
			Tutorial.IsShowBluePrintStep = data.Tutorial.IsShowBluePrintStep;
			Tutorial.IsShowFirstTimeBattleStep = data.Tutorial.IsShowFirstTimeBattleStep;
			Tutorial.IsShowFirstTimeWinBattleStep = data.Tutorial.IsShowFirstTimeWinBattleSte;
			Tutorial.IsShowFirstTimeOpenChest = data.Tutorial.IsShowFirstTimeOpenChest;
            Tutorial.FirstTimeOpenChestState = data.Tutorial.FirstTimeOpenChestState;            

            // The analytics purchase values are copied unchanged.
            ExtraInfoForAnalytic.LuckyWheelBought = data.ExtraInformationForAnalytic.LuckyWheelBought;
            ExtraInfoForAnalytic.YoloBought = data.ExtraInformationForAnalytic.YoloBought;
            ExtraInfoForAnalytic.CoffeeBought = data.ExtraInformationForAnalytic.CoffeeBought;
            ExtraInfoForAnalytic.AlmightyFingerBought = data.ExtraInformationForAnalytic.AlmightyFingerBought;
            ExtraInfoForAnalytic.CarUpgradeBought = data.ExtraInformationForAnalytic.CarUpgradeBought;
            ExtraInfoForAnalytic.BlueprintsBought = data.ExtraInformationForAnalytic.BlueprintsBought;
            ExtraInfoForAnalytic.UniqueBlueprintBought = data.ExtraInformationForAnalytic.UniqueBlueprintBought;
            ExtraInfoForAnalytic.Move4hoursBought = data.ExtraInformationForAnalytic.Move4hoursBought;
            ExtraInfoForAnalytic.Move24hoursBought = data.ExtraInformationForAnalytic.Move24hoursBought;
            ExtraInfoForAnalytic.CollectWithoutRestartingBought = data.ExtraInformationForAnalytic.CollectWithoutRestartingBought;
            ExtraInfoForAnalytic.PermanentProfitx3Bought = data.ExtraInformationForAnalytic.PermanentProfitx3Bought;
            ExtraInfoForAnalytic.Move7daysBought = data.ExtraInformationForAnalytic.Move7daysBought;

            // Zero is treated as no chest chosen yet, so a chest type of 1 or 2 is picked here. An
            // already stored nonzero value is kept as it is.
            if (Detail.nextMovingRewardChest == 0)
            {
                // Unity's integer Random.Range excludes its upper bound, so this yields 1 to 100
                // inclusive.
                int randNumber = UnityEngine.Random.Range(1, 101);
                // The chance of type 2 grows with LifeTimeMovingOnFinished. Example: with 30,
                // rolls 1 to 29 pick 2 (29 of 100) and rolls 30 to 100 pick 1. With 1 or less, the
                // result is always 1. With 101 or more, it is always 2.
                if (randNumber < OtherInfo.LifeTimeMovingOnFinished)
                {
                    Detail.nextMovingRewardChest = 2;
                }
                else
                {
                    Detail.nextMovingRewardChest = 1;
                }
            }
            
        }
	}
}
