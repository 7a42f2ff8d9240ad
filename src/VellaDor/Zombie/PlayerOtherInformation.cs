/*
 * Holds extra per-player tallies: shop slot state, unopened chest stock, pack purchases, boost and
 * wheel use, tutorial flags and play-time totals. Most values are plain public fields. A few sit
 * behind properties that return a fallback for a null, negative or zero backing value without
 * storing it. The constructor resets counters and flags. ToJson copies the values into a
 * JSONObject under fixed keys and adds a LastTimePlayed stamp taken at call time. It also writes a
 * money total that may be derived from pack counts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Big;

namespace VellaDor.Zombie
{
    [Serializable]
    public class PlayerOtherInformation
    {
        
        
        public int BattleCountDownTimeRemaining;
        public int NumberOfCommonChestBought;
        public int NumberOfRareChestBought;
        public int NumberOfLegendaryChestBought;
        /// <summary>
        /// Slot types for the variable shop; their last refresh times are written to JSON as double
        /// text.
        /// </summary>
        public int variableShopSlot1Type;
        public int variableShopSlot2Type;
        double _variableShopLastDateRefreshSlot1;
        public double variableShopLastDateRefreshSlot1;

        double _variableShopLastDateRefreshSlot2;
        public double variableShopLastDateRefreshSlot2;

        string _slot2WeaponName;
        /// <summary>
        /// A null name reads as "Empty" but is not stored, so the backing field stays null until
        /// set.
        /// </summary>
        public string slot2WeaponName { get { if (_slot2WeaponName == null) { return "Empty"; } return _slot2WeaponName; } set { _slot2WeaponName = value; } }

        int _slot1RoomId;
        public int slot1RoomId { get { return _slot1RoomId; } set { _slot1RoomId = value; } }

        public bool boughtStarterPack;

        int _slot1BoughtTime;
        public int slot1BoughtTime { get { return _slot1BoughtTime; } set { _slot1BoughtTime = value; } }

        int _slot2BoughtTime;
        public int slot2BoughtTime { get { return _slot2BoughtTime; } set { _slot2BoughtTime = value; } }

        float _totalMoneyUsed;
        /// <summary>
        /// A stored 0 is replaced on read by a figure built from pack counts at 2, 5, 10 and 20
        /// each: 1 small and 2 medium packs give 2 + 10 = 12. Once a nonzero value is set, the
        /// stored value is returned and the pack counts are ignored. The derived figure is not
        /// written back.
        /// </summary>
        public float totalMoneyUsed { get { if(_totalMoneyUsed == 0.0f) { return (NumberOfSmallPackBought * 2) + (NumberOfMediumPackBought * 5) + (NumberOfPopularPackBought * 10) + (NumberOfBestValueBought * 20); } return _totalMoneyUsed; } set { _totalMoneyUsed = value; } }

        int _totalNormalChestNotOpened;
        /// <summary>
        /// A negative stock reads as 0 without changing the stored value. An update written as +=
        /// through the property starts from that 0, so a stored -2 plus 1 becomes 1. The rare and
        /// legendary properties below behave the same way.
        /// </summary>
        public int totalNormalChestNotOpened { get { if (_totalNormalChestNotOpened < 0) { return 0; } return _totalNormalChestNotOpened; } set { _totalNormalChestNotOpened = value; } }

        int _totalRareChestNotOpened;
        public int totalRareChestNotOpened { get { if (_totalRareChestNotOpened < 0) { return 0; } return _totalRareChestNotOpened; } set { _totalRareChestNotOpened = value; } }

        int _totalLegendaryChestNotOpened;
        public int totalLegendaryChestNotOpened { get { if (_totalLegendaryChestNotOpened < 0) { return 0; }  return _totalLegendaryChestNotOpened; } set { _totalLegendaryChestNotOpened = value; } }

        public int WatchingAdsTimes;

        public int TotalYoloBoostUsed;
        public int TotalCoffeTimeUsed;
        public int TotalLuckySpinUsed;

        public int TotalBlueBoxOpened;
        public int LifeTimeMovingOnFinished;

        public long LastTimeUseDailyDouble;

        public long LifeTimeTap;
        public int LifeTimeZombiesKilled;
        public int DifferentRoom;
        public int TotalInvitedFriends;
        public bool IsUnlocked9thRoom;
        public bool AlReadyOpenedGame;
        public bool FirstTimeClickOnAddFriendButton = true;
        public bool FirstTimeClickOnLuckyWheelButton = true;
        public bool FirstTimeUseMovingOn;   
        public int TotalSpecialBoxOpened;
        public int TotalOneBoxGasOpened;
        public int PlayerLoginTime;
        /// <summary>
        /// Starts at zero both here and in the constructor; ToJson writes it as text inside a try
        /// block.
        /// </summary>
        public BigDouble TotalDiamondsSpent = (BigDouble)(0);
        public bool IsShowedFlyZombie;
        public bool FirstTimeLoginFacebookSucceed;
        public bool FirstTimeUnlocked9thRoom = true;

        public string PlayerID = "xxx";        
        public string FacebookID = string.Empty; 

        public double LastIdleTime;

        public DateTime timeStartGame;
       

        public double TotalTimePlayed;
        public int TotalLuckyWheelUsed;
        public int TotalFlyingZombieKilled;
        public int TotalDailyDoubleUsed;
        public int NumberOfSmallPackBought;
        public int NumberOfMediumPackBought;
        public int NumberOfPopularPackBought;
        public int NumberOfBestValueBought;

        public int NumberOfOneBoxGas;      
        public double TotalSurvivorSinceGameStarted;
        public double TotalSurvivorUsed;
        public bool IsShowedManagerInstruction;
        public bool IsShowedWorkShopManagerInstruction;

        private Dictionary<string, string> data;

        /// <summary>
        /// Resets lifetime counters to zero and sets the first-time flags. IsShowedFlyZombie starts
        /// true. Fields it does not touch keep their initializer values or C# defaults.
        /// </summary>
        public PlayerOtherInformation()
        {
            
            FirstTimeUnlocked9thRoom = true;
            LifeTimeTap = 0;
            TotalLuckySpinUsed = 0;
            TotalBlueBoxOpened = 0;
            WatchingAdsTimes = 0;
            LifeTimeZombiesKilled = 0;
            DifferentRoom = 0;
            TotalInvitedFriends = 0;
            IsUnlocked9thRoom = false;
            AlReadyOpenedGame = false;
            TotalSpecialBoxOpened = 0;
            TotalOneBoxGasOpened = 0;
            FirstTimeLoginFacebookSucceed = false;
            FirstTimeClickOnAddFriendButton = true;
            FirstTimeClickOnLuckyWheelButton = true;
            IsShowedFlyZombie = true;
            LastIdleTime = 0;
            LifeTimeMovingOnFinished = 0;
            PlayerID = "xxx";
            TotalSurvivorUsed = 0;
            TotalDiamondsSpent = (BigDouble)0;
            TotalSurvivorSinceGameStarted = 0;
            IsShowedManagerInstruction = false;
            IsShowedWorkShopManagerInstruction = false;


        }

        /// <summary>
        /// Builds the save object from the fields and properties above. Property values pass
        /// through their getters, so chest stock is written as 0 rather than negative and
        /// TotalMoneyUsed may be the pack-based figure.
        /// </summary>
        public JSONObject ToJson()
        {
            JSONObject obj = new JSONObject();
            //JSON for class PlayerOtherInformation
            obj.AddField("IsShowedWorkShopManagerInstruction", IsShowedWorkShopManagerInstruction);
            obj.AddField("IsShowedManagerInstruction", IsShowedManagerInstruction);
            // Double totals such as survivors and play time are written as ToString text rather
            // than as JSON numbers.
            obj.AddField("TotalSurvivorUsed", TotalSurvivorUsed.ToString());
            obj.AddField("TotalSurvivorSinceGameStarted", TotalSurvivorSinceGameStarted.ToString());
            obj.AddField("TotalYoloBoostUsed", TotalYoloBoostUsed);
            // LastTimePlayed has no backing field. It is AlleyDateTime.NowTicks() at the moment
            // ToJson runs, so each call stamps a fresh time.
            obj.AddField("LastTimePlayed", AlleyDateTime.NowTicks());
            obj.AddField("FirstTimeUnlocked9thRoom", FirstTimeUnlocked9thRoom);
            obj.AddField("LifeTimeMovingOnFinished", LifeTimeMovingOnFinished);

            obj.AddField("LifeTimeTap", LifeTimeTap);
            
            obj.AddField("TotalLuckySpinUsed", TotalLuckySpinUsed);

            obj.AddField("TotalBlueBoxOpened", TotalBlueBoxOpened);
            obj.AddField("WatchingAdsTimes", WatchingAdsTimes);
            obj.AddField("LifeTimeZombiesKilled", LifeTimeZombiesKilled);
            obj.AddField("DifferentRoom", DifferentRoom);
            obj.AddField("TotalInvitedFriends", TotalInvitedFriends);
            obj.AddField("IsUnlocked9thRoom", IsUnlocked9thRoom);

            obj.AddField("TotalSpecialBoxOpened", TotalSpecialBoxOpened);
            obj.AddField("TotalOneBoxGasOpened", TotalOneBoxGasOpened);
            obj.AddField("FirstTimeLoginFacebookSucceed", FirstTimeLoginFacebookSucceed);
            obj.AddField("FirstTimeClickOnAddFriendButton", FirstTimeClickOnAddFriendButton);
            obj.AddField("FirstTimeClickOnLuckyWheelButton", FirstTimeClickOnLuckyWheelButton);
            obj.AddField("IsShowedFlyZombie", IsShowedFlyZombie);
            obj.AddField("PlayerLoginTime", PlayerLoginTime);
            obj.AddField("TotalTimePlayed", TotalTimePlayed.ToString());
            obj.AddField("TotalCoffeTimeUsed", TotalCoffeTimeUsed);
            obj.AddField("TotalOneBoxGasOpened", TotalOneBoxGasOpened);

            obj.AddField("TotalFlyingZombieKilled", TotalFlyingZombieKilled);
            obj.AddField("TotalLuckyWheelUsed", TotalLuckyWheelUsed);
            obj.AddField("TotalDailyDoubleUsed", TotalDailyDoubleUsed);
			// If turning TotalDiamondsSpent into text throws, "0" is written instead, so the rest
			// of the object still gets built.
			try
			{
				obj.AddField("TotalDiamondsSpent", TotalDiamondsSpent.ToString());
			}
			catch (Exception)
			{
				obj.AddField("TotalDiamondsSpent", "0");
			}
            obj.AddField("NumberOfSmallPackBought", NumberOfSmallPackBought);
            obj.AddField("NumberOfMediumPackBought", NumberOfMediumPackBought);
            obj.AddField("NumberOfPopularPackBought", NumberOfPopularPackBought);
            obj.AddField("NumberOfBestValueBought", NumberOfBestValueBought);
            obj.AddField("NumberOfOneBoxGas", NumberOfOneBoxGas);
            
            obj.AddField("LastTimeUseDailyDouble", LastTimeUseDailyDouble);            
            obj.AddField("FirstTimeUseMovingOn", FirstTimeUseMovingOn);
            obj.AddField("VariableShopSlot1Type", variableShopSlot1Type);
            obj.AddField("VariableShopSlot2Type", variableShopSlot2Type);
            // Refresh times go out as the text of their double values.
            obj.AddField("VariableShopLastDateRefreshSlot1",variableShopLastDateRefreshSlot1.ToString());
            obj.AddField("VariableShopLastDateRefreshSlot2",variableShopLastDateRefreshSlot2.ToString());
            obj.AddField("Slot2WeaponName", slot2WeaponName);
            obj.AddField("BoughtStarterPack", boughtStarterPack);
            obj.AddField("Slot1BoughtTime", slot1BoughtTime);
            obj.AddField("Slot2BoughtTime", slot2BoughtTime);
            obj.AddField("Slot1RoomId", slot1RoomId);

            obj.AddField("TotalNormalChestNotOpened", totalNormalChestNotOpened);
            obj.AddField("TotalRareChestNotOpened", totalRareChestNotOpened);
            obj.AddField("TotalLegendaryChestNotOpened", totalLegendaryChestNotOpened);

            // Written through the getter, so a stored 0 appears in the saved data as the
            // pack-based total, for example 12 for one small and two medium packs.
            obj.AddField("TotalMoneyUsed", totalMoneyUsed);

            return obj;
        }
    }
}
