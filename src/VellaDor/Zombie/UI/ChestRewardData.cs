/*
 * Holds what one opened chest gave: diamonds, two toolbox counts, the chest type, an after-battle
 * flag and a card-name-to-count dictionary. The constructor copies the dictionary's pairs into two
 * parallel lists, so cardName[i] always matches cardQuantity[i] and cards can be read by position.
 */
using System.Collections.Generic;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.UI
{
    public class ChestRewardData
    {
        public int diamond;
        public int normailToolBox;
        public int uniqueToolBox;
        public ChestType chestType;
        public bool isAfterBattle;
        public Dictionary<string, int> listCard = new Dictionary<string, int>();
        public List<string> cardName = new List<string>();
        public List<int> cardQuantity = new List<int>();

        public ChestRewardData(int diamond, int normalToolBox, int uniqueToolBox, Dictionary<string, int> listCard, ChestType chestType, bool isAfterBattle)
        {
            this.diamond = diamond;
            this.normailToolBox = normalToolBox;
            this.uniqueToolBox = uniqueToolBox;
            // The caller's dictionary reference is kept as is, so later changes to it show in
            // listCard but not in the two lists.
            this.listCard = listCard;
            this.chestType = chestType;
            this.cardName.Clear();
            this.cardQuantity.Clear();
            // List order follows the dictionary's enumeration order, and ChestRewardItemMediator
            // reads these lists by tap position.
            foreach (KeyValuePair<string, int> item in listCard)
            {
                this.cardName.Add(item.Key);
                this.cardQuantity.Add(item.Value);
            }
            this.isAfterBattle = isAfterBattle;
        }
    }
}
