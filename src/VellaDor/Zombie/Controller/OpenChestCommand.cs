/*
 * Opens one chest of the injected type and grants its rewards. A static flag blocks reentry: once
 * set, any later Execute returns immediately. The first two common chests give scripted cards, and
 * the second also gives 2 toolboxes. Other chests roll diamonds, then toolboxes, then cards. Cards
 * fill the item slots left over, with distinct names chosen by weights inversely proportional to
 * each item's total cards, and the counts split randomly among them. Each card entry is dispatched
 * as a quantity change, then an OnOpenChest event carries the rewards. The counter for that chest
 * type is incremented last.
 */
using VellaDor.Database.Google;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using System;
using System.Collections.Generic;
using System.Linq;
using VellaDor.Big;
using VellaDor.Utils;

namespace VellaDor.Zombie.Controller {
    public class OpenChestCommand : Command{

        /// <summary>
        /// Chest configuration read for the current type at the start of Execute. GetDiamond,
        /// GetBluePrint and GetCard all read it.
        /// </summary>
        private ChestDataRawData data;
        private int normalToolBox;
        private int uniqueToolBox;
        private int diamondGet;
        /// <summary>
        /// Card name to count. The scripted branch sets it to a fixed table; otherwise GetCard
        /// builds it.
        /// </summary>
        private Dictionary<string, int> listCard;
        /// <summary>
        /// Static and shared by all instances. While true, any Execute returns at once, and this
        /// class sets it but never clears it.
        /// </summary>
        public static bool opening = false;

        [Inject]
        public ChestType chestType { get; set; }
        [Inject]
        public IPlayerData playerData { get; set; }
        [Inject]
        public IWeaponAndAbilityCollection listWeaponAndAbility { get; set; }
        [Inject]
        public ChangeWeaponAndAblityCardQuantitySignal changeWeaponAndAbilitySignal { get; set; }
        [Inject]
        public ChangeDiamondSignal changeDiamonSignal { get; set; }
        [Inject]
        public bool isAfterBattle { get; set; }

        public override void Execute() {
            if (opening) {
                return;
            }
            opening = true;
            data = ConfigReader.ReadChestData(chestType);

            // The scripted rewards depend on the opened count, which is incremented at the end of
            // Execute. The first common chest takes the first table, the second takes the other,
            // and later common chests roll normally.
            if (chestType == ChestType.Common && playerData.Detail.totalCommonChestOpened < 2) {
                if (playerData.Detail.totalCommonChestOpened == 0) {

                    listCard = new Dictionary<string, int>() {
                        {"AlarmClock", 1 },
                        {"SeedsSpitter", 1 },
                        {"ZapGun", 1 },
                        {"Gust", 1 },
                        {"MineralWater", 1 }
                    };

                    diamondGet = 0;
                    normalToolBox = 0;
                    uniqueToolBox = 0;
                } else {

                    listCard = new Dictionary<string, int>() {
                        {"AlarmClock", 4 },
                        {"MineralWater", 1 }
                    };

                    diamondGet = 0;
                    normalToolBox = 2;
                    // Only the second scripted chest grants toolboxes, adding them straight to the
                    // model. Neither scripted branch dispatches a diamond change.
                    playerData.Detail.toolbox += normalToolBox;
                    uniqueToolBox = 0;
                }
            } else {
                // Order matters: GetCard subtracts the diamond slot and the toolbox counts that
                // these earlier steps set.
                diamondGet = GetDiamond();
                UnityEngine.Debug.Log("You got " + diamondGet + "diamonds");
                changeDiamonSignal.Dispatch(diamondGet);

                GetBluePrint();
                GetCard();
            }

            foreach (var item in listCard) {
                changeWeaponAndAbilitySignal.Dispatch(item.Key, item.Value);
            }

            
            ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.OnOpenChest, new ChestRewardData(diamondGet, normalToolBox, uniqueToolBox, listCard, chestType, isAfterBattle));
            switch (chestType) {
                case ChestType.Common:
                    playerData.Detail.totalCommonChestOpened++;
                    break;
                case ChestType.Rare:
                    playerData.Detail.totalRareChestOpened++;
                    break;
                case ChestType.Legendary:
                    playerData.Detail.totalLegendaryChestOpened++;
                    break;
            }

        }

        int GetDiamond() {
            if (chestType == ChestType.Common) {
                return 0;
            }
            // Rolls 0 to 100 against cumulative percentages. For example, with Diamonds1 = 40 and
            // Diamonds2 = 30, a roll of 55 passes 40 but not 70, so it returns 5. A roll above all
            // five sums returns 20.
            var randomValue = UnityEngine.Random.Range(0f, 100f);
            var cummulative = data.Diamonds1;

            if (randomValue <= cummulative) {
                return 2;
            }

            cummulative += data.Diamonds2;
            if (randomValue <= cummulative) {
                return 5;
            }
            cummulative += data.Diamonds3;
            if (randomValue <= cummulative) {
                return 8;
            }
            cummulative += data.Diamonds4;
            if (randomValue <= cummulative) {
                return 10;
            }
            cummulative += data.Diamonds5;
            if (randomValue <= cummulative) {
                return 15;
            }

            return 20;

        }

        void GetBluePrint() {
            uniqueToolBox = 0;
            // Starts at Minblueprint and adds the index where the cumulative probability first
            // reaches the roll. For example, with probabilities [0.5, 0.3, 0.2], minimum 1 and a
            // roll of 0.7, i=1 is selected, giving 2 boxes. If the probabilities never reach the
            // roll, the count stays at the minimum.
            var blueBoxNumber = data.Minblueprint;
            var ratio = UnityEngine.Random.value;
            float cummulativeProbability = 0;
            for (int i = 0; i < data.Blueprintprobability.Length; i++) {
                cummulativeProbability += data.Blueprintprobability[i];
                if (cummulativeProbability >= ratio) {
                    blueBoxNumber = data.Minblueprint + i;
                    break;
                }
            }

            // Integer Range excludes the upper bound, so this rolls 1 to 100. Oneuniqueblueprint
            // acts as a percent chance.
            var uniqueBox = UnityEngine.Random.Range(1, 101);

            if (uniqueBox <= data.Oneuniqueblueprint) {
                playerData.Detail.uniqueToolBox++;

                UnityEngine.Debug.Log("You got 1 Uniue tool box");
                //remove 1 unique
                playerData.Detail.toolbox += blueBoxNumber - 1;
                UnityEngine.Debug.Log($"You got {blueBoxNumber - 1} normal tool box");
                // A unique box replaces one of the rolled boxes, so the total box count stays
                // blueBoxNumber.
                uniqueToolBox = 1;
                normalToolBox = blueBoxNumber - 1;
            } else {

                playerData.Detail.toolbox += blueBoxNumber;
                UnityEngine.Debug.Log($"You got {blueBoxNumber} normal tool box");
                normalToolBox = blueBoxNumber;
            }
        }

        void GetCard() {

            // Common cards take the item slots left after one slot for diamonds (when any were
            // rolled), the toolboxes, and the fixed rare and legendary counts. For example,
            // Totalitem 10, diamonds, 2 normal, 1 unique, 2 rare and 0 legendary gives
            // 10-1-2-1-2-0 = 4 common.
            var commonCard = data.Totalitem - (diamondGet > 0 ? 1 : 0) - normalToolBox - uniqueToolBox - data.Rarecards - data.Legendarycards;
            var rareCard = data.Rarecards;
            var legendaryCard = data.Legendarycards;

            var ratio = UnityEngine.Random.Range(0f, 100f);

            var cummulative = data.Commoninlastcard;

            // A roll above Commoninlastcard percent turns one common card into a rare or a
            // legendary. It becomes rare when the roll is within Commoninlastcard +
            // Rareinlastcard, and legendary otherwise.
            if (ratio > cummulative) {
                commonCard--;
                cummulative += data.Rareinlastcard;
                if (ratio <= cummulative) {
                    rareCard++;
                } else {
                    legendaryCard++;
                }
            }

            // The integer upper bound is exclusive, hence the +1 to include Maxcardtype.
            var totalTypeCardToGetInChests = UnityEngine.Random.Range(data.Mincardtype, data.Maxcardtype + 1);

            var legendaryTypeCardQuantity = legendaryCard <= 0 ? 0 : data.Maxlegendarytype;

            // Rare types get Maxraretype minus the legendary types, and common types take whatever
            // is left of the rolled total.
            var rareTypeCardQuantity = rareCard <= 0 ? 0 : data.Maxraretype - legendaryTypeCardQuantity;
            var commonTypeCardQuantity = totalTypeCardToGetInChests - rareTypeCardQuantity - legendaryTypeCardQuantity;

            UnityEngine.Debug.Log("Legendary card quantity: " + legendaryCard);
            UnityEngine.Debug.Log("Rare card quantity: " + rareCard);
            UnityEngine.Debug.Log("Common card quantity: " + commonCard);
            UnityEngine.Debug.Log("Type card quantity: " + totalTypeCardToGetInChests);


            Dictionary<string, int> listResult = new Dictionary<string, int>();

            List<IWeaponAndAbility> total = GetListByType(RarityType.Common);
            List<IWeaponAndAbility> rare = GetListByType(RarityType.Rare);
            List<IWeaponAndAbility> legendary = GetListByType(RarityType.Legendary);

            // Each type count is capped by the pool size and by the number of cards of that
            // rarity. This keeps RandomQuantity's count at or below its total.
            commonTypeCardQuantity = Math.Min(commonTypeCardQuantity, Math.Min(total.Count, commonCard));
            rareTypeCardQuantity = Math.Min(rareTypeCardQuantity, Math.Min(rare.Count, rareCard));
            legendaryTypeCardQuantity = Math.Min(legendaryTypeCardQuantity, Math.Min(legendary.Count, legendaryCard));

            // For each rarity, the names and quantities are paired by index. Both lists have the
            // same length for the same type count.
            AddItem(listResult, RandomCardType(total, commonTypeCardQuantity), RandomQuantity(commonCard, commonTypeCardQuantity));
            AddItem(listResult, RandomCardType(rare, rareTypeCardQuantity), RandomQuantity(rareCard, rareTypeCardQuantity));
            AddItem(listResult, RandomCardType(legendary, legendaryTypeCardQuantity), RandomQuantity(legendaryCard, legendaryTypeCardQuantity));

            UnityEngine.Debug.Log("Total card Type: " + listResult.Count);

            listCard = listResult;
        }

        void AddItem(Dictionary<string, int> listItem, List<string> listName, List<int> listQuantity) {
            for (int i = 0; i < listQuantity.Count; i++) {
                listItem.Add(listName[i], listQuantity[i]);
            }
        }

        int TotalCardOfItem(IWeaponAndAbility item) {

            // Sums the card cost of each level from 1 up to Level - 1, plus the cards held, plus
            // 1. For example, Level 3 with 2 cards and level costs 5 and 10 gives 2+5+10+1 = 18.
            // The +1 keeps the result positive for the division in CardDropRate.
            int result = item.Cards;
            for (int i = 1; i < item.Level; i++) {
                result += ConfigReader.ReadCardLevelData()[item.rarityType][i];
            }
            return result + 1;
        }

        int TotalCardOfList(List<IWeaponAndAbility> listItem) {

            int total = 0;
            for (int i = 0; i < listItem.Count; i++) {
                total += TotalCardOfItem(listItem[i]);
            }
            return total;
        }

        List<float> CardDropRate(List<IWeaponAndAbility> listItem) {
            int cardTotal = TotalCardOfList(listItem);
            int cardType = listItem.Count;

            List<float> result = new List<float>();
            List<float> tempResult = new List<float>();

            int cardTypeCard;
            float cardDropRateEachValue;
            float cardTypeCardDropRate;
            float cardTypeDropRate;
            float cardDropRate;
            // For each item the raw weight is (total / n) / itemCards * (1 / n), so it is
            // inversely proportional to that item's total cards. The weights are then normalized
            // to sum to 1. For example, items with 18 and 6 cards get 0.25 and 0.75. An empty list
            // yields an empty result.
            for (int i = 0; i < listItem.Count; i++) {
                cardTypeCard = TotalCardOfItem(listItem[i]);
                cardDropRateEachValue = 1f * cardTotal / cardType;
                cardTypeCardDropRate = cardDropRateEachValue / cardTypeCard;
                cardTypeDropRate = 1f / cardType;
                cardDropRate = cardTypeCardDropRate * cardTypeDropRate;
                tempResult.Add(cardDropRate);
            }

            float totalDropRate = tempResult.Sum();
            for (int i = 0; i < listItem.Count; i++) {
                float realDropRate = tempResult[i] / totalDropRate;
                result.Add(realDropRate);
            }
            return result;
        }

        /// <summary>
        /// Weighted draw without replacement of quantity distinct names.
        /// </summary>
        List<string> RandomCardType(List<IWeaponAndAbility> listItem, int quantity) {

            List<string> result = new List<string>();
            List<float> dropRate = CardDropRate(listItem);

            for (int i = 0; i < quantity; i++) {
                float ratio = UnityEngine.Random.value;
                float cummulativeValue = 0;
                // Index of the last item not yet picked. Reaching it forces the pick.
                int lastIndex = listItem.FindLastIndex(e => !result.Contains(e.Name));
                for (int j = 0; j < dropRate.Count; j++) {
                    cummulativeValue += dropRate[j];
                    // The last-unpicked-index test ensures a pick even when float rounding leaves
                    // the sum just below ratio.
                    if (ratio < cummulativeValue || j == lastIndex) {
                        result.Add(listItem[j].Name);
                        float tempDropRate = dropRate[j];
                        dropRate[j] = 0;
                        for (int k = 0; k < dropRate.Count; k++) {
                            // Renormalizes after removal, since x + x*t/(1-t) equals x/(1-t). For
                            // example, [0.25, 0.75] after picking index 1 becomes [1, 0].
                            dropRate[k] += dropRate[k] * tempDropRate / (1f - tempDropRate);
                        }
                        break;
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Splits total into quantity positive parts. It picks quantity - 1 distinct cut points in
        /// [1, total - 1], sorts them descending and takes the differences. For example, total 10
        /// with quantity 3 and cuts {3, 7} sorts to [7, 3] and yields 3, then 7-3 = 4, then 10-7 =
        /// 3. The parts always sum to total. Quantity 1 returns [total], and 0 or less returns an
        /// empty list.
        /// </summary>
        List<int> RandomQuantity(int total, int quantity) {

            List<int> temp = new List<int>();
            List<int> result = new List<int>();

            for (int i = 0; i < quantity - 1; i++) {
                var ratio = UnityEngine.Random.Range(1, total);
                if (!temp.Contains(ratio)) {
                    temp.Add(ratio);
                } else {
                    // Repeats the iteration on a duplicate cut. Distinct cuts exist only while
                    // quantity is at most total, which the caps in GetCard keep.
                    i--;
                }
            }

            if (quantity > 1) {

                temp = temp.OrderByDescending(x => x).ToList();

                for (int i = quantity - 2; i > 0; i--) {
                    UnityEngine.Debug.Log(i + " - " + quantity);
                    UnityEngine.Debug.Log(temp[i]);
                    result.Add((i == quantity - 2) ? temp[i] : temp[i] - temp[i + 1]);
                }

                if (quantity > 2) {
                    result.Add(temp[0] - temp[1]);
                } else {
                    result.Add(temp[0]);
                }

                result.Add(total - temp[0]);
            } else if (quantity == 1) {
                result.Add(total);
            }

            return result;


        }

        /// <summary>
        /// Builds the pool for one rarity from weapons, passive abilities and active abilities,
        /// keeping only entries whose unlockAt is at most maxTotalRoomUnlock.
        /// </summary>
        List<IWeaponAndAbility> GetListByType(RarityType rarityType) {
            List<IWeaponAndAbility> result = new List<IWeaponAndAbility>();


            List<WeaponData> listWeapon = listWeaponAndAbility.weaponCollection.data.FindAll(e => e.rarityType == rarityType && playerData.Detail.maxTotalRoomUnlock >= e.unlockAt);
            foreach (var item in listWeapon) {
                result.Add(item);
            }

            List<PassiveAbilityData> listPassiveAbility = listWeaponAndAbility.passiveAbilityCollection.data.FindAll(e => e.rarityType == rarityType && playerData.Detail.maxTotalRoomUnlock >= e.unlockAt);
            foreach (var item in listPassiveAbility) {
                result.Add(item);
            }

            List<ActiveAbilityData> listSpecialAbility = listWeaponAndAbility.activeAbilityCollection.data.FindAll(e => e.rarityType == rarityType && playerData.Detail.maxTotalRoomUnlock >= e.unlockAt);
            foreach (var item in listSpecialAbility) {
                result.Add(item);
            }
            return result;
        }
    }
}
