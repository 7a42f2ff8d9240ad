/*
 * Records paid purchases and diamond spending as LogActionData entries and uploads them to a
 * logging endpoint in small batches. PostInit restores any queue saved under LOG_FILE, subscribes
 * handlers to purchase and diamond-spend events, and starts a coroutine that every few seconds
 * sends up to ten of the oldest entries through LogActionRequest. Each handler builds one entry
 * with a description, tick timestamp, price as text, a Spent_-prefixed category, player ID and
 * device ID, then appends it to the shared queue. On quit, the remaining queue is written back to
 * the save file so unsent entries survive a restart.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Newtonsoft.Json;
using System.Linq;

using Newtonsoft.Json.Serialization;
using VellaDor.Utils;
using DG.Tweening;
using VellaDor.HTTP;
using VellaDor.Database.Google;
using VellaDor.Zombie.Service.Server;
using VellaDor.Service;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Common;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;

namespace VellaDor.Zombie.Service
{
    public class LogActionService
    {
        [Inject]
        public IRoutineRunner routineRunner { get; set; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { get; set; }

        /// <summary>
        /// Queue of entries not yet sent, oldest first; handlers append at the end and
        /// SendNewLogToServer removes from the front.
        /// </summary>
        public List<LogActionData> logActionCollection { get; set; }
        /// <summary>
        /// Save-file name used both to restore the queue at startup and to write it back on quit.
        /// </summary>
        public const string LOG_FILE = "alley_log.bin";

        [Inject]
        public QuitGameSignal onQuitGameSignal { get; set; }

        [Inject]
        public IPlayerData playerData { get; set; }

        public const string YOLO_BOOST_DES = "Active YoloBoost by diamond";
        public const string LUCKY_WHEEL_AFTER_BATTLE_DES = "Spin lucky wheel after battle by diamond";
        public const string LUCKY_WHEEL_DES = "Spin lucky wheel in main screen by diamond";
        public const string COFFEE_TIME_DES = "Active coffee tiem by diamond";
        /// <summary>
        /// Prefix for eventCatergory, joined with a payment type name, giving for example
        /// Spent_Diamond.
        /// </summary>
        public const string SPEND_TYPE = "Spent_";
        public const string COMMON_CHEST = "CommonChest";
        public const string RARE_CHEST = "RareChest";
        public const string LEGENDARY_CHEST = "LegendaryChest";

        [PostConstruct]
        public void PostInit()
        {
            // The loop starts before logActionCollection is assigned below; this works because
            // SendingLog waits at least four seconds before it first reads the queue.
            routineRunner.StartCoroutine(SendingLog());

            // Restores entries left unsent at the last quit; without a save file the queue starts
            // empty.
            if (SaveGame.Instance.Exists(LOG_FILE))
            {
                logActionCollection = SaveGame.Instance.Load<List<LogActionData>>(LOG_FILE);
            }
            else
            {
                logActionCollection = new List<LogActionData>();
            }

            onQuitGameSignal.AddListener(OnQuitTheGame);
            dispatcher.AddListener(GameEvent.BuyAnItemSuccess, OnBuyItemSuccess);
            dispatcher.AddListener(GameEvent.YoloBoostByDiamond, OnYoloBoost);
            dispatcher.AddListener(GameEvent.LuckyWheelAfterBattleByDiamond, OnLuckySpinAfterBattle);
            dispatcher.AddListener(GameEvent.LuckyWheelDiamond, OnLuckyWheel);
            dispatcher.AddListener(GameEvent.CoffeeTimeActivatedByDiamond, OnCoffeeTime);
            dispatcher.AddListener(GameEvent.OnBuyVariableShopDiamondItemsSuccess, OnBuyVariableShopDiamondItems);
        }

        public void OnQuitTheGame()
        {
            // Writes even an empty queue when a save file exists, so entries already sent this
            // session are not restored at the next start; with no file and nothing queued, nothing
            // is written.
            if (logActionCollection.Count > 0 || SaveGame.Instance.Exists(LOG_FILE))
            {
                SaveGame.Instance.Save<List<LogActionData>>(logActionCollection, LOG_FILE);
            }
        }

        /// <summary>
        /// Logs a variable-shop purchase; the event data must be a VariableShopOfferItemRawData,
        /// and unlike the fixed-fee handlers it also fills eventType with the pack type.
        /// </summary>
        public void OnBuyVariableShopDiamondItems(IEvent payLoad)
        {

            VariableShopOfferItemRawData offerRawData = (VariableShopOfferItemRawData)payLoad.data;
            LogActionData log = new LogActionData();
            log.eventDescription = offerRawData.Description;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = offerRawData.Pricecost.ToString();
            log.eventCatergory = SPEND_TYPE +offerRawData.PRICETYPE.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            log.eventType = offerRawData.TYPEOFPACK.ToString();
            logActionCollection.Add(log);
        }
        public void OnYoloBoost(IEvent payLoad)
        {
            // Unboxing cast: the event data must be a boxed int, otherwise an InvalidCastException
            // is thrown and no entry is added. The same holds in the three handlers below, which
            // differ only in their description constant.
            int yoloCoffeeFee = (int)payLoad.data;
            LogActionData log = new LogActionData();
            log.eventDescription = YOLO_BOOST_DES;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = yoloCoffeeFee.ToString();
            log.eventCatergory = SPEND_TYPE + PaymentType.Diamond.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            logActionCollection.Add(log);
        }
        public void OnLuckySpinAfterBattle(IEvent payLoad)
        {
            int luckSpinFee = (int)payLoad.data;
            LogActionData log = new LogActionData();
            log.eventDescription = LUCKY_WHEEL_AFTER_BATTLE_DES;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = luckSpinFee.ToString();
            log.eventCatergory = SPEND_TYPE + PaymentType.Diamond.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            logActionCollection.Add(log);
        }
        public void OnLuckyWheel(IEvent payLoad)
        {
            int luckSpinFee = (int)payLoad.data;
            LogActionData log = new LogActionData();
            log.eventDescription = LUCKY_WHEEL_DES;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = luckSpinFee.ToString();
            log.eventCatergory = SPEND_TYPE + PaymentType.Diamond.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            logActionCollection.Add(log);
        }
        public void OnCoffeeTime(IEvent payLoad)
        {
            int coffeeTimeFee = (int)payLoad.data;
            LogActionData log = new LogActionData();
            log.eventDescription = COFFEE_TIME_DES;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = coffeeTimeFee.ToString();
            log.eventCatergory = SPEND_TYPE + PaymentType.Diamond.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            logActionCollection.Add(log);
        }

        /// <summary>
        /// Logs a shop item bought with any payment type except ads; chests get a tier name as
        /// eventType, every other item its ItemType name.
        /// </summary>
        public void OnBuyItemSuccess(IEvent payLoad)
        {
            ItemData itemData = (ItemData)payLoad.data;
            // Ad-paid purchases spend no currency, so they produce no entry.
            if (itemData.paymentType == PaymentType.Ads)
            {
                return;
            }
            LogActionData log = new LogActionData();
            log.eventDescription = itemData.Description;
            log.timestamp = AlleyDateTime.NowTicks();
            log.eventValue = itemData.Price.ToString();
            log.eventCatergory = SPEND_TYPE + itemData.paymentType.ToString();
            log.userID = playerData.OtherInfo.PlayerID;
            log.deviceID = SystemInfo.deviceUniqueIdentifier;
            if(itemData.ItemType == ItemType.Chest)
            {
                log.eventType = MinorFixedForBuyChest(itemData);
            }
			else
			{
                log.eventType = itemData.ItemType.ToString();
            }

            logActionCollection.Add(log);
        }
        /// <summary>
        /// Maps a chest's ItemValue to a tier name: 1 gives CommonChest, 2 gives RareChest, and any
        /// other value, including 0 or a negative one, gives LegendaryChest.
        /// </summary>
        public string MinorFixedForBuyChest(ItemData itemData)
        {
            if(itemData.ItemValue == 1)
            {
                return COMMON_CHEST;
            }
            if(itemData.ItemValue == 2)
            {
                return RARE_CHEST;
            }
            return LEGENDARY_CHEST;
        }
        /// <summary>
        /// Endless upload loop run by routineRunner: after an initial two-second delay it checks
        /// every two seconds, sending one batch per check while the connection is up; when it is
        /// down it waits three more seconds, so checks are then five seconds apart.
        /// </summary>
        public IEnumerator SendingLog()
        {
            yield return new WaitForSeconds(2);
            while (true)
            {
                yield return new WaitForSeconds(2);
                if (HTTPRequestManager.IsInternetAvailable())
                {
                    
                    SendNewLogToServer();
                }
				else
				{
                    yield return new WaitForSeconds(3);
                }
                
            }
        }
        /// <summary>
        /// Sends the oldest entries, at most ten per call. Example: with 23 queued entries,
        /// successive calls send 10, 10 and then 3.
        /// </summary>
        private void SendNewLogToServer()
        {
            if (logActionCollection.Count > 0)
            {
                // Batch size is the smaller of the queue length and ten.
                int SEND_SAMPLE_MAX_EVENT = logActionCollection.Count <= 10 ? logActionCollection.Count : 10;

                // GetRange builds a new list, so the serialized batch is fixed before the same
                // entries are removed from the queue.
                List<LogActionData> newCollectLogAction = logActionCollection.GetRange(0, SEND_SAMPLE_MAX_EVENT);
                LogActionRequest req = new LogActionRequest(JsonConvert.SerializeObject(newCollectLogAction));
                req.Send();
                // Removes the same front range that was just serialized; this runs right after
                // Send returns, and the response is not examined here.
                logActionCollection.RemoveRange(0, SEND_SAMPLE_MAX_EVENT);
            }
        }
    }
}
