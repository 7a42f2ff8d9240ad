#define DATA_LOADED_DEBUG_INFORMATION
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VellaDor.Big;
using VellaDor.Utils;
using Vellador.SaveGame;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Model.BluePrint;
using VellaDor.Zombie.Network;
using VellaDor.Zombie.Service.Server;
using VellaDor.Zombie.Sound;
using Newtonsoft.Json;
using VellaDor.Zombie;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
    public class LoadDataCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        [Inject]
        public RoomViewModelCollection roomViewModels { get; set; }

        [Inject]
        public TotalItemData totalItemData { get; set; }

        [Inject]
        public AlleyDateTime dateTime { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        [Inject]
        public ISaveGame saveGame { get; set; }

        [Inject]
        public IGlobalGameConfig globalGameConfig { get; set; }

        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject]
        public RoomLevelUpAchievementConfig roomLevelUpAchievementConfig { get; set; }

        [Inject]
        public FogAwayActiveSignal fogAwaySignal { get; set; }

        [Inject]
        public CoffeeTimeActiveSignal coffeeTimeSignal { get; set; }

        [Inject]
        public ZombieConfig zombieConfig { get; set; }

        [Inject]
        public GetLuckySpinSignal getLuckySpinSignal { get; set; }

        public override void Execute()
        {
            Retain();

            LoadDiamondConfig();
            LoadButtonConfig();
            LoadLevelNameConfig();
            LoadZombieConfig();
            LoadRoomLevelUpAchievementConfig();

            string itemData = Resources.Load<TextAsset>("Data/Item").text;
            string roomUnlockConditionData = Resources.Load<TextAsset>("Data/RoomUnlockCondition").text;

            VellaDor.Database.Google.RoomInfo roomInfo = Resources.Load<VellaDor.Database.Google.RoomInfo>("VellaDor.Database.Google.RoomInfo");
            List<RoomInfo> roomInfoList = new List<RoomInfo>();
            foreach (var data in roomInfo.dataArray)
            {
                RoomInfo info = new RoomInfo();
                info.BaseLoadingTime = data.Baseloadingtime;
                info.BaseSellingPrice = data.Basesellingprice;
                info.ID = data.ID;
                info.DisplayName = data.Displayname;
                info.UpgradeStartingPrice = data.Upgradestartingprice;
                info.PriceUpgradeIncreasingPerLevel = data.Priceupgradeincreasingperlevel;
                info.BaseUpgradePaymentType = (byte)data.PAYMENTTYPE;
                info.WeaponDamageMultiplier = data.Weapondamagemultiplier;
                roomInfoList.Add(info);
            }

            List<RoomUnlockCondition> roomUnlockConditionList = JsonConvert.DeserializeObject<List<RoomUnlockCondition>>(roomUnlockConditionData);
            List<ItemData> itemDataList = JsonConvert.DeserializeObject<List<ItemData>>(itemData);

            LoadAndProcessGlobalGameConfig();
            bool isExistingPlayer = saveGame.Load<bool>("data.alley?tag=AOG");

            // Initialize room 
            for (int i = 0; i < roomInfoList.Count; i++)
            {
                RoomViewModel model = new RoomViewModel();
                model.model = new RoomData();
                model.model.Info = roomInfoList[i];
                model.model.ID = model.model.Info.ID;
                roomViewModels.Add(model);
            }

            LoadWeaponAndAbilityData();

            if (isExistingPlayer || ServiceLocator.Get<ServerDataResponse>().playerDataResponse != null)
            {
                if (PlayerPrefs.HasKey("AllowUsingServerData") || ServiceLocator.Get<ServerDataResponse>().playerDataResponse != null)
                {
                    SaveGame.Instance.Save<string>("Done", "data." + "alley" + "?tag=T_T_S");
                    ButtonEnableData data = ButtonEnableData.Load();
                    EnableAllButton(data);
                    // Save button data
                    ServiceLocator.Unset<ButtonEnableData>();
                    ServiceLocator.Set<ButtonEnableData>(data);
                    ServiceLocator.Get<ButtonEnableData>().Save();

                    // remove flag
                    PlayerPrefs.DeleteKey("AllowUsingServerData");

                    PlayerDataResponse serverData = null;
                    if (ServiceLocator.Get<ServerDataResponse>().playerDataResponse != null)
                        serverData = ServiceLocator.Get<ServerDataResponse>().playerDataResponse;
                    else
                        serverData = JsonConvert.DeserializeObject<PlayerDataResponse>(saveGame.Load<string>("serverData." + "alley" + "?tag=server"));
                    int lastTimePlayed = 0;
                    if (serverData != null)
                    {
                        serverData.ReAssignData(this.playerData, this.roomViewModels);
                        playerData.Detail = serverData.SetPlayerDetail();
                        playerData.OtherInfo = serverData.SetPlayerOtherInformation();
                        playerData.ExtraInfoForAnalytic = serverData.SetExtraInformationForAnalytic();
                        playerData.Bonus = serverData.SetBonus();
                        playerData.Car = serverData.SetVehicle();
                        playerData.Tap = serverData.SetTapBonus();
                        playerData.Tutorial = serverData.SetTutorial();
                        serverData.SetWeaponNAbilityData(playerData, ServiceLocator.Get<WeaponAndAbilityCollection>(), roomViewModels);

                        if (serverData.message.data.info.Version < 2 || !PlayerPrefs.HasKey("version2_data"))
                        {
                            this.PostProcessVersion2Data();
                            PlayerPrefs.SetInt("version2_data", 1);
                        }
                        
                            
                        if (serverData.message.data.info.LastTimePlayed == 0)
                        {
                            lastTimePlayed = 0;
                        }
                        else
                        {
                            var timespan = new TimeSpan(dateTime.Now().Ticks - serverData.message.data.info.LastTimePlayed);
                            lastTimePlayed = (int)timespan.TotalSeconds;
                        }

                        lastTimePlayed = Math.Min(lastTimePlayed, ZombieGameConstant.MaxTimeComeBack);
                        if (lastTimePlayed < 0)
                        {
                            lastTimePlayed = 0;
                        }

                        PlayerPrefs.SetInt("FirstLoadFlatBuffers", 1);
                        saveGame.Save<bool>(true, "data." + "alley" + "?tag=AOG");
                    }

                    PostProcessAllData(this.playerData);
                    playerData.Bonus.ProfitBonusPerFBFriend = globalGameConfig.PerFacebookFriendProfit;
                    playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus(this.playerData);
                    playerData.Detail.nextLevelExp = ZombieMath.NextLevelExp(playerData.Detail.level + 1, playerData.OtherInfo.LifeTimeZombiesKilled, 50);
                    playerData.Detail.previousSurvivor = playerData.Detail.survivor;
                    playerData.OtherInfo.AlReadyOpenedGame = true;
                    playerData.OtherInfo.LastIdleTime = lastTimePlayed;
                    if (lastTimePlayed > ZombieGameConstant.FlyZombieMinimumTimeAppearOnScreen)
                    {
                        playerData.OtherInfo.IsShowedFlyZombie = true;
                    }
                    else
                    {
                        playerData.OtherInfo.IsShowedFlyZombie = false;
                    }

                    CheckFogAwayTime(lastTimePlayed);
                    ProcessFacebookTime(lastTimePlayed);
                    ProcessLuckyOfferSpin(lastTimePlayed);
                    ProcessCoffeeTime(lastTimePlayed);

                    // Process room profit 
                    foreach (var viewmodel in roomViewModels)
                    {
                        viewmodel.model.UnlockCondition = roomUnlockConditionList[roomViewModels.IndexOf(viewmodel)];
                        viewmodel.model.UnlockCondition.BigPrice = new BigDouble(viewmodel.model.UnlockCondition.Price);
                        viewmodel.model.RoomRevenue = ZombieMath.RoomRevenue(viewmodel.model, playerData);
                        viewmodel.model.NextUpgradePrice = ZombieMath.RoomNextLevelUpgradePrice(viewmodel.model);
                        viewmodel.model.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(viewmodel.model, playerData);

                        foreach (var item in roomLevelUpAchievementConfig.SingleRoom.Values)
                        {
                            if (viewmodel.model.Level < item.Level)
                            {
                                viewmodel.model.NextLevelEffected = item.Level;
                                break;
                            }
                        }

                        if (viewmodel.model.IsUnlocked)
                        {
                            foreach (var item in roomLevelUpAchievementConfig.SingleRoom.Values)
                            {
                                if (viewmodel.model.Level <= item.Level && viewmodel.model.NextLevelEffected > item.Level)
                                {
                                    viewmodel.model.PreviousLevelEffected = item.Level;
                                    break;
                                }
                            }

                            if (viewmodel.model.AutoCollectProduction)
                            {
                                if (!playerData.Bonus.IsApplyFogAway && playerData.Bonus.FogAwayTimeRemain > 0)
                                {
                                    double fogAwayBonusCount = (double)playerData.Bonus.FogAwayTimeRemain / 
                                        (double)viewmodel.model.TotalLoadingTime;

                                    viewmodel.model.CurrentRoomRevenue += fogAwayBonusCount * viewmodel.model.RoomRevenue * ZombieGameConstant.FogAwayProfitBonus;

                                    double loadProfitCount = (double) (lastTimePlayed + viewmodel.model.CurrentLoadingTime - playerData.Bonus.FogAwayTimeRemain) / 
                                        (double) viewmodel.model.TotalLoadingTime;
                                    viewmodel.model.CurrentRoomRevenue += loadProfitCount * viewmodel.model.RoomRevenue;
                                    playerData.Bonus.FogAwayTimeRemain = 0;

                                    viewmodel.model.CurrentLoadingTime = lastTimePlayed + viewmodel.model.CurrentLoadingTime -
                                        (fogAwayBonusCount + loadProfitCount) * viewmodel.model.TotalLoadingTime;
                                }
                                else
                                {
                                    double loadCount = (double)(lastTimePlayed + viewmodel.model.CurrentLoadingTime) /
                                        (double)viewmodel.model.TotalLoadingTime;
                                    viewmodel.model.CurrentRoomRevenue += loadCount * viewmodel.model.RoomRevenue;

                                    viewmodel.model.CurrentLoadingTime = lastTimePlayed + viewmodel.model.CurrentLoadingTime - loadCount * viewmodel.model.TotalLoadingTime;
                                }
                            }
                            else
                            {
                                if (viewmodel.model.CurrentRoomRevenue >= 1)
                                {
                                    viewmodel.model.CurrentRoomRevenue = viewmodel.model.RoomRevenue;
                                    viewmodel.model.CurrentLoadingTime = viewmodel.model.TotalLoadingTime;
                                }
                            }

                            if (viewmodel.model.CurrentRoomRevenue < 0)
                                viewmodel.model.CurrentRoomRevenue = 0;
                        }
                        else
                        {
                            viewmodel.model.PreviousLevelEffected = 0;
                        }
                    }
                }
                else // first time open game but already create savegame (ex: exist lowlevel savegame)
                {
                    try
                    {
                        PlayerData tempPlayerData = new PlayerData();
                        if (PlayerPrefs.GetInt("FirstLoadFlatBuffers", 0) == 0)
                        {
                            tempPlayerData = saveGame.Load<PlayerData>("data." + "alley" + "?tag=PL");
                            tempPlayerData.Bonus.CoffeeTimeGasProduced = 0;
                        }
                        else
                        {
                            tempPlayerData = SaveManager.LoadData<PlayerData, Vellador.Flatbuffer.PlayerSaveData>(UnityEngine.Application.persistentDataPath + "/playerdata.flatbuffers");
                        }

                        long timePlayed = saveGame.Load<long>("data." + "alley" + "?tag=LTP");

                        int lastTimePlayed = 0;
                        if (timePlayed == 0)
                        {
                            lastTimePlayed = 0;

                        }
                        else
                        {
                            var timespan = new TimeSpan(dateTime.Now().Ticks - timePlayed);

                            lastTimePlayed = (int)timespan.TotalSeconds;
                        }

                        lastTimePlayed = Math.Min(lastTimePlayed, ZombieGameConstant.MaxTimeComeBack);

                        playerData.Detail = tempPlayerData.Detail;
                        playerData.Bonus = tempPlayerData.Bonus;
                        playerData.Car = tempPlayerData.Car;
                        playerData.Tap = tempPlayerData.Tap;
                        playerData.OtherInfo = tempPlayerData.OtherInfo;
                        playerData.Settings = tempPlayerData.Settings;
                        playerData.Tutorial = tempPlayerData.Tutorial;
                        playerData.ExtraInfoForAnalytic = tempPlayerData.ExtraInfoForAnalytic;

                        if (playerData.Detail.totalRoomIDUnlocked < 9)
                        {
                            playerData.OtherInfo.FirstTimeUnlocked9thRoom = true;
                        }

                        PostProcessAllData(playerData);

                        playerData.Bonus.ProfitBonusPerFBFriend = globalGameConfig.PerFacebookFriendProfit;
                        playerData.Bonus.TotalSurivorProfitBonus = ZombieMath.TotalSurvivorProfitBonus(this.playerData);
                        playerData.Detail.nextLevelExp = ZombieMath.NextLevelExp(playerData.Detail.level + 1, playerData.OtherInfo.LifeTimeZombiesKilled, 50);
                        playerData.Detail.previousSurvivor = playerData.Detail.survivor;
                        playerData.OtherInfo.AlReadyOpenedGame = true;
                        playerData.OtherInfo.LastIdleTime = lastTimePlayed;
                        if (lastTimePlayed > ZombieGameConstant.FlyZombieMinimumTimeAppearOnScreen)
                        {
                            playerData.OtherInfo.IsShowedFlyZombie = true;
                        }
                        else
                        {
                            playerData.OtherInfo.IsShowedFlyZombie = false;
                        }

                        CheckFogAwayTime(lastTimePlayed);

                        ProcessFacebookTime(lastTimePlayed);
                        ProcessLuckyOfferSpin(lastTimePlayed);
                        ProcessCoffeeTime(lastTimePlayed);

                        // Get the room information
                        List<RoomData> roomDetails = new List<RoomData>();
                        if (PlayerPrefs.GetInt("FirstLoadFlatBuffers", 0) != 0)
                        {
                            string file = UnityEngine.Application.persistentDataPath + "/roomdata.flatbuffers";
                            roomDetails = SaveManager.LoadData<RoomDataCollection, Vellador.Flatbuffer.RoomDetailSaveData>(file).data;
                        }

                        foreach (var viewmodel in roomViewModels)
                        {
                            int roomID = roomInfoList[roomViewModels.IndexOf(viewmodel)].ID;

                            // Get the room information
                            if (PlayerPrefs.GetInt("FirstLoadFlatBuffers", 0) == 0)
                            {
                                viewmodel.model = saveGame.Load<RoomData>(roomID, "RoomData") ?? viewmodel.model;
                                viewmodel.model.AbilityName = "Empty";
                                viewmodel.model.WeaponName = "Empty";
                                viewmodel.model.LastAbilityName = "Empty";
                                viewmodel.model.LastWeaponName = "Empty";
                            }
                            else
                            {
                                viewmodel.model = roomDetails.Find(e => e.ID == roomID) ?? viewmodel.model;
                            }


                            viewmodel.model.Info = roomInfoList[roomViewModels.IndexOf(viewmodel)];
                            viewmodel.model.UnlockCondition = roomUnlockConditionList[roomViewModels.IndexOf(viewmodel)];
                            viewmodel.model.UnlockCondition.BigPrice = new BigDouble(viewmodel.model.UnlockCondition.Price);
                            viewmodel.model.RoomRevenue = ZombieMath.RoomRevenue(viewmodel.model, playerData);
                            viewmodel.model.NextUpgradePrice = ZombieMath.RoomNextLevelUpgradePrice(viewmodel.model);
                            viewmodel.model.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(viewmodel.model, playerData);

                            foreach (var item in roomLevelUpAchievementConfig.SingleRoom.Values)
                            {
                                if (viewmodel.model.Level < item.Level)
                                {
                                    viewmodel.model.NextLevelEffected = item.Level;
                                    break;
                                }
                            }

                            if (viewmodel.model.IsUnlocked)
                            {
                                foreach (var item in roomLevelUpAchievementConfig.SingleRoom.Values)
                                {
                                    if (viewmodel.model.Level <= item.Level && viewmodel.model.NextLevelEffected > item.Level)
                                    {
                                        viewmodel.model.PreviousLevelEffected = item.Level;
                                        break;
                                    }
                                }

                                if (viewmodel.model.AutoCollectProduction)
                                {
                                    if (!playerData.Bonus.IsApplyFogAway && playerData.Bonus.FogAwayTimeRemain > 0)
                                    {
                                        double fogAwayBonusCount = (double)playerData.Bonus.FogAwayTimeRemain / (double)viewmodel.model.TotalLoadingTime;
                                        viewmodel.model.CurrentRoomRevenue += (BigDouble)fogAwayBonusCount * viewmodel.model.RoomRevenue * (BigDouble)ZombieGameConstant.FogAwayProfitBonus;

                                        double loadProfitCount = (double)(lastTimePlayed + viewmodel.model.CurrentLoadingTime - playerData.Bonus.FogAwayTimeRemain) / (double)viewmodel.model.TotalLoadingTime;
                                        viewmodel.model.CurrentRoomRevenue += (BigDouble)loadProfitCount * viewmodel.model.RoomRevenue;
                                        playerData.Bonus.FogAwayTimeRemain = 0;

                                        viewmodel.model.CurrentLoadingTime = lastTimePlayed + viewmodel.model.CurrentLoadingTime - (fogAwayBonusCount + loadProfitCount) * viewmodel.model.TotalLoadingTime;
                                    }
                                    else
                                    {
                                        double loadCount = (double)(lastTimePlayed + viewmodel.model.CurrentLoadingTime) / (double)viewmodel.model.TotalLoadingTime;
                                        viewmodel.model.CurrentRoomRevenue += (BigDouble)loadCount * viewmodel.model.RoomRevenue;

                                        viewmodel.model.CurrentLoadingTime = lastTimePlayed + viewmodel.model.CurrentLoadingTime - loadCount * viewmodel.model.TotalLoadingTime;
                                    }
                                }
                                else
                                {
                                    if (viewmodel.model.CurrentRoomRevenue >= 1)
                                    {
                                        viewmodel.model.CurrentRoomRevenue = viewmodel.model.RoomRevenue;
                                        viewmodel.model.CurrentLoadingTime = viewmodel.model.TotalLoadingTime;
                                    }
                                }
                            }
                            else
                            {
                                viewmodel.model.PreviousLevelEffected = 0;
                            }

                        }

                        // Post process
                        if (PlayerPrefs.GetInt("FirstLoadFlatBuffers", 0) == 0)
                        {
                            this.PostProcessVersion2Data();
                            PlayerPrefs.SetInt("FirstLoadFlatBuffers", 1);
                        }
                    }
                    catch (Exception)
                    {
                        SaveGame.Instance.Save<string>("Done", "data." + "alley" + "?tag=T_T_S");
                        PostProcessAllData(playerData);
                        FirstTimeOpenGame(roomInfoList, roomUnlockConditionList);

                        // Enable all button
                        ButtonEnableData object_data = ButtonEnableData.Load();
                        object_data.UnlockAllButton();
                        EnableAllButton(object_data);
                        // Save button data
                        ServiceLocator.Unset<ButtonEnableData>();
                        ServiceLocator.Set<ButtonEnableData>(object_data);
                    }
                }
            }
            else
            {
                FirstTimeOpenGame(roomInfoList, roomUnlockConditionList);
            }

            totalItemData.DiamondItemCollection = new ListItemData();
            totalItemData.GasItemCollection = new ListItemData();
            totalItemData.SurvivorItemCollection = new ListItemData();
            totalItemData.ChestItemCollection = new ListItemData();
            totalItemData.CarUpgradeItemCollection = new ListItemData();
            totalItemData.DiamondOrginalItemCollection = new ListItemData();
            totalItemData.GasOrginalItemCollection = new ListItemData();
            totalItemData.SurvivorOrginalItemCollection = new ListItemData();
            totalItemData.ChestOrginalItemCollection = new ListItemData();

            // Process IAP
            for (int i = 0; i < itemDataList.Count; i++)
            {
                if (itemDataList[i].ItemType == ItemType.SpecialBluePrintBox)
                {
                    itemDataList[i].Price = Math.Round(itemDataList[i].Price * Math.Pow(1.100000023841858, playerData.OtherInfo.TotalSpecialBoxOpened));
                }
                itemDataList[i].BigPrice = new BigDouble(itemDataList[i].Price);

                if (itemDataList[i].ItemType == ItemType.OneBox)
                {
                    itemDataList[i].BigPrice = itemDataList[i].Price * BigDouble.Pow(10, playerData.OtherInfo.TotalOneBoxGasOpened);
                }

                switch (itemDataList[i].paymentType)
                {
                    case PaymentType.Diamond:
                        totalItemData.DiamondOrginalItemCollection.Add(itemDataList[i]);
                        break;
                    case PaymentType.Gas:
                        totalItemData.GasOrginalItemCollection.Add(itemDataList[i]);
                        break;
                    case PaymentType.Survivor:
                        totalItemData.SurvivorOrginalItemCollection.Add(itemDataList[i]);
                        break;
                }

                if (playerData.Detail.boughtItemIDCollection.Contains(itemDataList[i].ID) && itemDataList[i].paymentType != PaymentType.Diamond)
                {
                    continue;
                }

                switch (itemDataList[i].paymentType)
                {
                    case PaymentType.Diamond:
                        if (itemDataList[i].ItemType == ItemType.Chest)
                        {
                            totalItemData.ChestItemCollection.Add(itemDataList[i]);
                        }
                        else
                        {
                            totalItemData.DiamondItemCollection.Add(itemDataList[i]);
                        }

                        break;
                    case PaymentType.Gas:
                        if (itemDataList[i].ID == 1)
                        {
                            for (int j = 0; j < playerData.OtherInfo.NumberOfOneBoxGas; j++)
                            {
                                itemDataList[i].Price *= 10;
                            }

                            itemDataList[i].BigPrice = new BigDouble(itemDataList[i].Price);
                        }

                        totalItemData.GasItemCollection.Add(itemDataList[i]);
                        break;
                    case PaymentType.Survivor:
                        totalItemData.SurvivorItemCollection.Add(itemDataList[i]);
                        break;
                }
            }

            bool calculateAgain = false;
            foreach (var viewmodel in roomViewModels)
            {
                if (viewmodel.model.ProfitBonus == -1)
                {
                    calculateAgain = true;
                    ZombieMath.GetRoomProfitBonus(playerData, totalItemData, viewmodel.model);
                }
            }

            if (calculateAgain)
            {
                ZombieMath.ReCalculatedAllRoomRevenue(roomViewModels, playerData);
                foreach (var viewmodel in roomViewModels)
                {
                    viewmodel.model.TotalLoadingTime = ZombieMath.TotalRoomLoadingTime(viewmodel.model, playerData);
                }
            }

            this.playerData.Detail.sessionGasEarning = 0;
            totalItemData.CarUpgradeItemCollection.AddRange(totalItemData.DiamondOrginalItemCollection.FindAll(e => e.ItemType == ItemType.CarUpgrade));

            PostProcessForTapData();
            CalculateGasPerSecond();
            FakeData();
            GetPlayerID();
            VerifyAllPlayerData();

#if DATA_LOADED_DEBUG_INFORMATION
            playerData.OtherInfo.timeStartGame = this.dateTime.Now();
#endif
            PlayerPrefs.SetInt("FirstLoadFlatBuffers", 1);
            // A coffee time broken off by the quit goes on for what it has left, on the rooms as loaded.
            if (playerData.Bonus.CoffeeTimeCountDownRemain > 0 && !playerData.Bonus.IsCoffeeTimeActivated)
                coffeeTimeSignal.Dispatch();
            Release();
        }

        private void FirstTimeOpenGame(List<RoomInfo> roomInfoList, List<RoomUnlockCondition> roomUnlockConditionList)
        {
            playerData.Bonus.TotalSurivorProfitBonus = 0;

            roomViewModels[0].model.IsUnlocked = false;

            roomViewModels[0].model.PreviousLevelEffected = 0;

            foreach (var viewmodel in roomViewModels)
            {
                foreach (var item in roomLevelUpAchievementConfig.SingleRoom.Values)
                {
                    if (viewmodel.model.Level < item.Level)
                    {
                        viewmodel.model.NextLevelEffected = item.Level;
                        break;
                    }
                }
            }

            RoomDataCollection roomDetail = new RoomDataCollection();
            List<RoomData> tempInfo = roomDetail.data;
            for (int i = 0, n = roomViewModels.Count; i < n; i++)
            {
                roomViewModels[i].model.CurrentRoomRevenue = 0;
                roomViewModels[i].model.BluePrint = new BluePrintCollection();
                roomViewModels[i].model.BluePrint.Data = new List<int>();
                roomViewModels[i].model.Info = roomInfoList[roomViewModels.IndexOf(roomViewModels[i])];
                roomViewModels[i].model.UnlockCondition = roomUnlockConditionList[roomViewModels.IndexOf(roomViewModels[i])];
                roomViewModels[i].model.UnlockCondition.BigPrice = new BigDouble(roomViewModels[i].model.UnlockCondition.Price);
                roomViewModels[i].model.RoomRevenue = ZombieMath.RoomRevenue(roomViewModels[i].model, playerData);
                roomViewModels[i].model.NextUpgradePrice = ZombieMath.RoomNextLevelUpgradePrice(roomViewModels[i].model);

                int inde = roomViewModels[i].model.Info.ID;
                roomViewModels[i].model.TotalLoadingTime = roomViewModels[i].model.Info.BaseLoadingTime;

                roomViewModels[i].model.ID = inde;

                tempInfo.Add((RoomData)roomViewModels[i].model);
            }

            string file = UnityEngine.Application.persistentDataPath + "/roomdata.flatbuffers";
            SaveManager.SaveData<RoomDataCollection, Vellador.Flatbuffer.RoomDetailSaveData>(file, roomDetail);

            playerData.Detail.nextLevelExp = ZombieMath.NextLevelExp(playerData.Detail.level + 1, 0, 50);
            playerData.Detail.level = 1;

            playerData.OtherInfo = new PlayerOtherInformation();
            playerData.OtherInfo.LastTimeUseDailyDouble = VellaDor.Utils.AlleyDateTime.NowTicks();

            playerData.Tap = new TapBonus();

            playerData.Tutorial = new TutorialProgression();

            if (playerData.Detail.totalRoomIDUnlocked < 9)
            {
                playerData.OtherInfo.FirstTimeUnlocked9thRoom = true;
            }

            saveGame.Save<bool>(true, "data." + "alley" + "?tag=AOG");

            SaveManager.SaveData<PlayerData, Vellador.Flatbuffer.PlayerSaveData>((UnityEngine.Application.persistentDataPath + "/playerdata.flatbuffers"), (PlayerData)playerData);
            playerData.OtherInfo.IsShowedFlyZombie = true;
        }

        private void PostProcessVersion2Data()
        {
            string AchievementData = Resources.Load<TextAsset>("Data/SingleRoomLevelUpAchievement").text;
            string AllRoomAchievementData = Resources.Load<TextAsset>("Data/AllRoomLevelUpAchievement").text;
    
            var achieveData = JsonConvert.DeserializeObject<List<RoomLevelUpAchievement>>(AchievementData);

            for (int i = 0; i < playerData.Detail.totalRoomIDUnlocked; i++)
            {
                int roomLevel = roomViewModels[i].model.Level;
                roomViewModels[i].model.AtkDmgBonus = 1;
                roomViewModels[i].model.AtkSpeedBonus = 1;

                var AtkDmgBonuse = roomLevelUpAchievementConfig.SingleRoom.Where(e => e.Key <= roomLevel && e.Value.BonusType == BonusType.AtkDmg);
                var AtkSpeedBonuse = roomLevelUpAchievementConfig.SingleRoom.Where(e => e.Key <= roomLevel && e.Value.BonusType == BonusType.AtkSpeed);


                foreach (var atk in AtkDmgBonuse)
                {
                    roomViewModels[i].model.AtkDmgBonus += atk.Value.BonusValue;
                }

                foreach (var atk in AtkSpeedBonuse)
                {
                    roomViewModels[i].model.AtkSpeedBonus += atk.Value.BonusValue;
                }
            }
        }

        private void LoadWeaponAndAbilityData()
        {
            WeaponAndAbilityCollection data = new WeaponAndAbilityCollection();
            VellaDor.Database.Google.Weapon weapons = Resources.Load<VellaDor.Database.Google.Weapon>("VellaDor.Database.Google.Weapon");
            var weaponCollection = data.weaponCollection;
            for (int i = 0; i < weapons.dataArray.Length; i++)
            {
                weaponCollection.data.Add(new WeaponData(weapons.dataArray[i].Name, weapons.dataArray[i]));
            }


            VellaDor.Database.Google.ActiveAbility ActiveAbilitys = Resources.Load<VellaDor.Database.Google.ActiveAbility>("VellaDor.Database.Google.ActiveAbility");
            var activeAbilityCollection = data.activeAbilityCollection;
            for (int i = 0; i < ActiveAbilitys.dataArray.Length; i++)
            {
                activeAbilityCollection.data.Add(new ActiveAbilityData(ActiveAbilitys.dataArray[i].Name, ActiveAbilitys.dataArray[i]));
            }

            var PassiveAbilitys = Resources.Load<VellaDor.Database.Google.PassiveAbility>("VellaDor.Database.Google.PassiveAbility");
            var passiveAbilityCollection = data.passiveAbilityCollection;
            for (int i = 0; i < PassiveAbilitys.dataArray.Length; i++)
            {
                passiveAbilityCollection.data.Add(new PassiveAbilityData(PassiveAbilitys.dataArray[i].Name, PassiveAbilitys.dataArray[i]));
            }

            string file = UnityEngine.Application.persistentDataPath + "/weaponandability.flatbuffers";
            if (SaveManager.IsExistsPath(file))
                data = SaveManager.LoadData<WeaponAndAbilityCollection, Vellador.Flatbuffer.WeaponNAbilitySaveData>(file);
        }

        private void PostProcessAllData(IPlayerData playerData)
        {
            try
            {
                if(playerData.OtherInfo.TotalDiamondsSpent == null)
                {
                    playerData.OtherInfo.TotalDiamondsSpent = 0;
                }
            }
            catch (Exception)
            {
                playerData.OtherInfo.TotalDiamondsSpent = 0;
            }
            

            if (playerData.OtherInfo.FacebookID == null)
            {
                playerData.OtherInfo.FacebookID = string.Empty;
            }

            try
            {
                playerData.Detail.roomIDUlockedCollection.Sort((int x, int y) => x.CompareTo(y));

                for (int i = 0; i < (playerData.Detail.roomIDUlockedCollection.Count - 1); i++)
                {
                    if ((playerData.Detail.roomIDUlockedCollection[i] + 1) != playerData.Detail.roomIDUlockedCollection[i + 1])
                    {
                        playerData.Detail.roomIDUlockedCollection.RemoveRange(i + 1, playerData.Detail.roomIDUlockedCollection.Count - i - 1);
                        break;
                    }
                }

            }
            catch (Exception)
            {

            }
            

            if (playerData.OtherInfo.TotalDiamondsSpent < 0)
                playerData.OtherInfo.TotalDiamondsSpent = -playerData.OtherInfo.TotalDiamondsSpent;

        }

        private void GetPlayerID()
        {
            if (PlayerPrefs.HasKey("game_center_id"))
            {
                playerData.OtherInfo.PlayerID = PlayerPrefs.GetString("game_center_id");
            }
            else
            {
                playerData.OtherInfo.PlayerID = SystemInfo.deviceUniqueIdentifier;
            }
        }

        private void FakeData()
        {
        }

        private void ProcessCoffeeTime(int lastTimePlayed)
        {
            // A coffee time running at quit: the rooms load without its boost. It ends if the time
            // away used it up; else the seconds it has left run once the rooms are loaded.
            if (playerData.Bonus.IsCoffeeTimeActivated)
            {
                playerData.Bonus.IsCoffeeTimeActivated = false;
                playerData.Bonus.CoffeeTimeCountDownRemain = Math.Max(playerData.Bonus.CoffeeTimeCountDownRemain - lastTimePlayed, 0);
            }

            // Coffee time
            playerData.Detail.makingCoffeeTimeCountDown -= lastTimePlayed;
            if (playerData.Detail.makingCoffeeTimeCountDown < 0 || playerData.Detail.makingCoffeeTimeCountDown > ZombieGameConstant.CorruptionTime)
            {
                playerData.Detail.makingCoffeeTimeCountDown = 0;
            }
        }

        private void LoadDiamondConfig()
        {
            TextAsset data = Resources.Load<TextAsset>("Data/DiamondConfiguration");
            var diamondData = new FFDiamondConfig();
            diamondData = JsonConvert.DeserializeObject<FFDiamondConfig>(data.text);
            ServiceLocator.Set<FFDiamondConfig>(diamondData);
        }

        private void LoadAndProcessGlobalGameConfig()
        {
            TextAsset data = Resources.Load<TextAsset>("Data/GlobalGameConfig");
            TextAsset blueprintConfigData = Resources.Load<TextAsset>("Data/BlueprintConfig");
            GlobalGameConfig config = JsonConvert.DeserializeObject<GlobalGameConfig>(data.text);
            BluePrintConfig bluePrintConfig = JsonConvert.DeserializeObject<BluePrintConfig>(blueprintConfigData.text);

            Resources.UnloadAsset(data);
            Resources.UnloadAsset(blueprintConfigData);

            globalGameConfig.TapBonusConfig = config.TapBonusConfig;
            globalGameConfig.RoomIDToUnlockMovingOn = config.RoomIDToUnlockMovingOn;
            globalGameConfig.PerFacebookFriendProfit = config.PerFacebookFriendProfit;
            globalGameConfig.BluePrint = bluePrintConfig;

            globalGameConfig.BluePrintDropRate = JsonConvert.DeserializeObject<BluePrintDropRate>(Resources.Load<TextAsset>("Data/BluePrintDropRate").text);
            globalGameConfig.BluePrint.RoomDropRateCummulative = new List<float>();
            float cumulative = 0;
            for (int i = 0; i < globalGameConfig.BluePrint.Config.Count; ++i)
            {
                globalGameConfig.BluePrint.RoomDropRateCummulative.Add(globalGameConfig.BluePrint.Config[i].DropRate + cumulative);
                cumulative = globalGameConfig.BluePrint.RoomDropRateCummulative[i];

                globalGameConfig.BluePrint.Config[i].PartDropRateCummulative = new List<float>();
                float partCumulative = 0;
                for (int j = 0; j < globalGameConfig.BluePrint.Config[i].PartDropRate.Count; ++j)
                {
                    globalGameConfig.BluePrint.Config[i].PartDropRateCummulative.Add(globalGameConfig.BluePrint.Config[i].PartDropRate[j] + partCumulative);
                    partCumulative = globalGameConfig.BluePrint.Config[i].PartDropRateCummulative[j];
                }
            }
        }

        private void CalculateGasPerSecond()
        {
        }

        private void ProcessFacebookTime(int lastPlayedTime)
        {
            if (playerData.Bonus.IsFacebookFriendsActivated)
            {
                playerData.Bonus.FacebookTimeRemain -= lastPlayedTime;
                if (playerData.Bonus.FacebookTimeRemain <= 0)
                {
                    ResetFacebookFriend();
                }
                else
                {
                    if (ZombieGameConstant.CorruptionTime < Mathf.Abs(playerData.Bonus.FacebookTimeRemain))
                    {
                        playerData.Bonus.FacebookTimeRemain = 0;
                    }

                    routineRunner.StartCoroutine(FacebookCountDown());
                }
            }
        }
            
        void ResetFacebookFriend()
        {
            playerData.Bonus.IsFacebookFriendsActivated = false;
            playerData.Detail.firstTimeFacebookFriendsActivated = 0;
            playerData.Detail.friendIDs = new string[0];
            playerData.Detail.totalFriends = 0;

            dispatcher.Dispatch(GameEvent.FacebookDeactivated);
        }

        IEnumerator FacebookCountDown()
        {
            while (playerData.Bonus.FacebookTimeRemain > 0)
            {
                yield return new WaitForRealSeconds(1);
                playerData.Bonus.FacebookTimeRemain -= 1;
            }

            ResetFacebookFriend();
        }

        private void PostProcessForTapData()
        {
        }

        private void CheckFogAwayTime(int lastTimePlayed)
        {
            int fogAwayTimeRemain = playerData.Bonus.FogAwayTimeRemain - lastTimePlayed;

            if (Mathf.Abs(fogAwayTimeRemain) > ZombieGameConstant.CorruptionTime)
                fogAwayTimeRemain = 0;

            if (playerData.Bonus.IsApplyFogAway && (fogAwayTimeRemain - 1) <= 0)
            {
                ZombieMath.IncreaseAllProfit(1f / ZombieGameConstant.FogAwayProfitBonus, playerData);
                playerData.Bonus.IsApplyFogAway = false;
                fogAwaySignal.Dispatch(true, 0);
            }
            else if (playerData.Bonus.IsApplyFogAway && fogAwayTimeRemain > 1)
            {
                fogAwaySignal.Dispatch(true, fogAwayTimeRemain);
            }

            if (playerData.Bonus.IsApplyFogAway)
            {
                playerData.Tap.Level = (int)(playerData.Tap.ProfitBonus / 2f);
            }
            else
            {
                playerData.Tap.Level = (int)playerData.Tap.ProfitBonus;
            }
        }

        private void ProcessLuckyOfferSpin(int lastPlayedTime)
        {
            playerData.Detail.luckySpinOfferTimeRemain -= lastPlayedTime;

            if (playerData.Detail.saleManOfferTime < 0)
            {
                playerData.Detail.saleManOfferTime = 0;
            }
            else if (Mathf.Abs(playerData.Detail.saleManOfferTime) >= ZombieGameConstant.CorruptionTime)
            {
                playerData.Detail.saleManOfferTime = 0;
            }

            if (playerData.Detail.luckySpinOfferTimeRemain <= 0)
            {
                playerData.Detail.luckySpinOfferTimeRemain = 0;
            }
            else
            {
                if (Mathf.Abs(playerData.Detail.luckySpinOfferTimeRemain) > ZombieGameConstant.CorruptionTime)
                {
                    playerData.Detail.luckySpinOfferTimeRemain = 0;
                }

                getLuckySpinSignal.Dispatch(true, 1);
            }
        }

        private void LoadRoomLevelUpAchievementConfig()
        {
            string AchievementData = Resources.Load<TextAsset>("Data/SingleRoomLevelUpAchievement").text;
            string AllRoomAchievementData = Resources.Load<TextAsset>("Data/AllRoomLevelUpAchievement").text;

            var singleRoomTemp = new List<RoomLevelUpAchievement>();
            var allRoomTemp = new List<RoomLevelUpAchievement>();
            var roomAchievements = VellaDor.Zombie.Battle.ConfigReader.ReadRoomAchievementsData();
            foreach (var r in roomAchievements)
            {
                singleRoomTemp.Add(new RoomLevelUpAchievement(r.Level, r.Displayname, r.Description, r.BONUSTYPE, r.Bonusvalue));
            }

            var allroomAchievements = VellaDor.Zombie.Battle.ConfigReader.ReadAllRoomAchievementsData();
            foreach (var ar in allroomAchievements)
            {
                allRoomTemp.Add(new RoomLevelUpAchievement(ar.Level, ar.Displayname, ar.Description, ar.BONUSTYPE, ar.Bonusvalue));
            }

            roomLevelUpAchievementConfig.AllRoom = new AllRoomLevelAchiementCollection();
            roomLevelUpAchievementConfig.SingleRoom = new SingleRoomLevelUpAchievementCollection();
            foreach (var a in singleRoomTemp)
            {
                roomLevelUpAchievementConfig.SingleRoom.Add(a.Level, a);
            }

            foreach (var a in allRoomTemp)
            {
                roomLevelUpAchievementConfig.AllRoom.Add(a.Level, a);
            }

            ServiceLocator.Set<RoomLevelUpAchievementConfig>(roomLevelUpAchievementConfig);
        }

        private void LoadButtonConfig()
        {
            ButtonEnableData data = ButtonEnableData.Load();


            ServiceLocator.Set<ButtonEnableData>(data);
        }

        private void LoadLevelNameConfig()
        {
            var data = Resources.Load<TextAsset>("Data/LevelNameConfig").text;
            ServiceLocator.Set<LevelNameData>(JsonConvert.DeserializeObject<LevelNameData>(data));
        }

        private void EnableAllButton(ButtonEnableData data)
        {
            data.addFriendsButton = true;
            data.coffeeTimeButton = true;
            data.fogAwayButton = true;
            data.goButton = true;
            data.levelUpButton = true;
            data.luckyWheelButton = true;
            data.upgradeButton = true;
            data.movingOnButton = true;
            data.battleButton = true;
        }

        private void LoadZombieConfig()
        {
            var data = Resources.Load<TextAsset>("Data/ZombieData").text;
            var zombieData = JsonConvert.DeserializeObject<ZombieConfig>(data);

            zombieConfig.FlyingZombieTimeAppear = zombieData.FlyingZombieTimeAppear;
            zombieConfig.FlyingZombieTimeOnScreen = zombieData.FlyingZombieTimeOnScreen;
            zombieConfig.TotalWalkerOnScreen = zombieData.TotalWalkerOnScreen;
            zombieConfig.WalkerTimeAppearMax = zombieData.WalkerTimeAppearMax;
            zombieConfig.WalkerTimeAppearMin = zombieData.WalkerTimeAppearMin;
            zombieConfig.Zombie = zombieData.Zombie;
        }

        private void VerifyAllPlayerData()
        {
            PlayerPrefs.SetInt("blueprint_verified", 1);
        }
    }
}
