/*
 * Holds the game's numeric formulas and display helpers as static and extension methods. Economy
 * formulas combine player and room data (bonuses, levels, gas, survivor totals) into BigDouble
 * results, most of them passed through RoundSmall(200). GetRoomProfitBonus and
 * TotalRoomLoadingTime write values back onto room data. Formatting helpers build short strings,
 * using PostFixShortcut values as thousand-group suffixes.
 */
namespace VellaDor.Zombie
{
    using UnityEngine;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Database.Google;
	using Model;
	using Battle;

    using VellaDor.Utils;
    using VellaDor.Zombie.Model;

    using Big;

    /// <summary>
    /// A display number split into a mantissa and a suffix name. ToString drops decimals, so 12.345
    /// prints as "12" followed by the suffix.
    /// </summary>
    public class ShortDouble
	{

		public float prefixValue;
		public string postfixValue;

		public override string ToString ()
		{
			return prefixValue.ToString ("###,###") + postfixValue;
		}
	}

	public static class ZombieMath
	{
		/// <summary>
		/// An unknown name makes Enum.Parse throw.
		/// </summary>
		public static T ToEnum<T>(this string value, bool ignoreCase = true)
		{
			return (T)System.Enum.Parse(typeof(T), value, ignoreCase);
		}

		public static void Init ()
		{
			// Maps 0 to 30 to the names of the PostFixShortcut values with those numbers;
			// WackyHashCode stays null until this runs.
			WackyHashCode = new Dictionary<int, string> ();

			int shortCutCount = 31;
			for (int i = 0; i < shortCutCount; i++) {
				string shortCut = ((PostFixShortcut)(byte)i).ToString ();
				WackyHashCode.Add (i, shortCut);
			}
		}

		private static Dictionary<int, string> WackyHashCode {
			get;
			set;
		}
		/// <summary>
		/// Parses a number with an optional one- or two-letter suffix and scales it by 10^(3n),
		/// where n is the suffix's enum number, read through GetHashCode. For "2.5X", the last
		/// character is a letter and the one before it a digit, so the one-letter path runs; if X
		/// is 2, the result is 2.5 × 10^6. Strings of length 1, and strings ending in a digit, are
		/// parsed as plain doubles.
		/// </summary>
		public static double StringToDouble (string value)
		{
            if (value.Length > 1) {
                if (!Char.IsNumber(value[value.Length - 1])) {
                    if (Char.IsNumber(value[value.Length - 2])) {
                        var postfix = ToEnum<PostFixShortcut>(value[value.Length - 1].ToString(), true);
                        double bigNumberValue = System.Convert.ToDouble(value.Substring(0, value.Length - 1));
                        int numberLevel = postfix.GetHashCode();
                        return bigNumberValue * Mathf.Pow(10, 3 * numberLevel);
                    }
                    else
                    {
                        var postfix = ToEnum<PostFixShortcut>(value.Substring(value.Length - 2, 2), true);
                        double bigNumberValue = System.Convert.ToDouble(value.Substring(0, value.Length - 2));
                        int numberLevel = postfix.GetHashCode();
                        return bigNumberValue * Mathf.Pow(10, 3 * numberLevel);
                    }
				} else {
					return System.Convert.ToDouble (value);
				}
			} else {
				return System.Convert.ToDouble (value);
			}
        }

		/// <summary>
		/// Inverts NumberOfSurvivorCanBeCollected, because 2.7777… is 1/0.36: the result is the gas
		/// at which that method reports 10 survivors over TotalSurvivorSinceGameStarted. A further
		/// 5 × 10^(exponent − 3) is then added.
		/// </summary>
		public static VellaDor.Big.BigDouble MinimumGas (IPlayerData playerData)
        {
            var temp = new BigDouble((playerData.OtherInfo.TotalSurvivorSinceGameStarted + 10) /  (600f * playerData.Car.DistanceBonus));
            var result2 = PowerOfTwelve * temp.Pow(2.7777777777777777);
            return result2 + BigDouble.create(5, result2.exponent - 3);
        }


		/// <summary>
		/// Scans from index 9 and returns the 1-based position of the first room that cannot be
		/// built with a blueprint, so index 11 gives 12; 16 if none.
		/// </summary>
		public static int GetMinRoomImpossibleBuildWithBluePrint ()
		{
			RoomViewModelCollection list = ServiceLocator.Get<SignalManager> ().roomViewModels;
			for (int i = 9; i < list.Count; i++) {
				if (!list [i].model.IsAbleToBuildWithBluePrint) {
					return (int)i + 1;
				}
			}
			return 16;
		}

		/// <summary>
		/// A tens digit of 1 always yields "th": 1 → 1st, 22 → 22nd, 13 → 13th, 112 → 112th.
		/// </summary>
		public static string ConvertNumberToOrdinalIndicator (this int number)
		{
			var numberString = number.ToString ();
			char lastNumber = numberString [numberString.Length - 1];

			if (numberString.Length > 1 && numberString [numberString.Length - 2] == '1') {
				return numberString + "th";
			}

			switch (lastNumber) {
			case '1': 
				return numberString + "st";
			case '2':
				return numberString + "nd";
			case '3':
				return numberString + "rd";
			default:
				return numberString + "th";
			}

		}

		public static BigDouble PowerOfTwelve = new BigDouble (System.Math.Pow (10, 12));

		/// <summary>
		/// Rounds level^1.5 × log base 100 of level × xValue, minus kills. Level 10 with xValue 50
		/// gives 31.62 × 0.5 × 50 ≈ 790.6, so 791; level 1 gives minus the kills, since its log is
		/// 0.
		/// </summary>
		public static int NextLevelExp (int level, int numberOfKilledZoombie, int xValue = 50)
		{
			return (int)Mathf.Round (Mathf.Pow ((float)level, 1.5f) * Mathf.Log ((float)level, 100) * xValue - numberOfKilledZoombie);
		}

		/// <summary>
		/// The general profit bonus is always scaled, but the tap bonus only while it is at least
		/// 1, and a factor below 1 leaves a tap bonus of about 1 unchanged.
		/// </summary>
		public static void IncreaseAllProfit (float time, IPlayerData playerData)
		{
			playerData.Bonus.ProfitBonus *= time;
			if (playerData.Tap.ProfitBonus >= 1) {
				if (time < 1f && Mathf.Approximately (playerData.Tap.ProfitBonus, 1)) {
				
				} else {
					playerData.Tap.ProfitBonus *= time;
				}

			}

		}

		/// <summary>
		/// "1.5E+20" becomes mantissa 1.5 with exponent 20; text without "E+", such as "1E-5", goes
		/// through a plain double parse.
		/// </summary>
		public static BigDouble ToBigDouble (this string value)
		{
			string[] temp = value.Split (new string[]{ "E+" }, StringSplitOptions.None);
			if (temp.Length == 1) {
				return new BigDouble (Convert.ToDouble (temp [0]));
			}
			return new BigDouble (Convert.ToDouble (temp [0]), Convert.ToInt64 (temp [1]));
		}

		public static double NextSpecialBoxPrice (double currentPrice)
		{
			return Math.Round (currentPrice * 1.1f);
		}

		public static BigDouble NextOneBoxGasPrice (BigDouble currentPrice)
		{
			return currentPrice * 10;
		}

		public static BigDouble TotalSurvivorProfitBonus (IPlayerData playerData)
		{
			return playerData.Detail.survivor * (double)playerData.Bonus.SurvivorProfitBonus;
		}

        /// <summary>
        /// Multiplies the starting price by its three price multipliers, then by growth^(level +
        /// 1): a price of 100 with growth 1.07 at level 0 gives 107.
        /// </summary>
        public static BigDouble RoomNextLevelUpgradePrice (IRoomData roomData)
        {
            return RoomNextLevelUpgradePrice(roomData.Info.UpgradeStartingPrice * roomData.LevelUpPriceReduceTemp * roomData.LevelUpPriceReducePermanent * roomData.LevelUpPriceUpgradeBonus,
                                              roomData.Info.PriceUpgradeIncreasingPerLevel,
                                              roomData.Level +1);
        }

        private static BigDouble RoomNextLevelUpgradePrice (double startingPrice, float priceUpgradeInscreasingPerLevel, int level)
        {
            var result = (BigDouble.Pow((BigDouble)priceUpgradeInscreasingPerLevel, (double)level) * startingPrice).RoundSmall(200);
            return result;
        }


        /// <summary>
        /// The doubling factor is 2^n for n upgrades (3 → 8), or 1 when n is below 1. Revenue is
        /// level × base price × all bonuses, so level 5, price 10 and neutral bonuses give 50.
        /// </summary>
        public static BigDouble RoomRevenue(IRoomData roomData, IPlayerData playerData)
        {
            float doubleProfit = roomData.DoubleProfitUpgradeTime >= 1 ? Mathf.Pow(2, roomData.DoubleProfitUpgradeTime) : 1f;
            return RoomRevenue(roomData.Level, roomData.Info.BaseSellingPrice,
                                                        (playerData.Bonus.TotalSurivorProfitBonus + 1) * (float)doubleProfit * (float)playerData.Bonus.PermamentProfitBonus * playerData.Bonus.ProfitBonus * roomData.ProfitBonus);
        }

        private static BigDouble RoomRevenue(int level, double sellingPrice, BigDouble bonus)
        {
            var result = (level * sellingPrice * bonus).RoundSmall(200);
            return result;
        }

        /// <summary>
        /// Rebuilds the room's profit and loading-time bonuses from 1 and stores them on roomData.
        /// Each bought ID uses the first match in the combined survivor and gas lists: profit items
        /// for this room multiply the profit bonus, and loading-time items divide the time bonus,
        /// so a repeated ID applies twice. Achievements at or below the room's level then multiply
        /// both bonuses.
        /// </summary>
        public static void GetRoomProfitBonus(IPlayerData playerData, TotalItemData totalItemData, IRoomData roomData)
        {
            var bigList = new List<ItemData>();

            bigList.AddRange(totalItemData.SurvivorOrginalItemCollection);
            bigList.AddRange(totalItemData.GasOrginalItemCollection);
            BigDouble profitBonus = new BigDouble(1);
            double timeBonus = 1;

            foreach(var ele in playerData.Detail.boughtItemIDCollection)
            {
                var itemData = bigList.Find(e => e.ID == ele);
                if (itemData != null && itemData.ItemType == ItemType.ProfitBonus && itemData.RoomID.Contains(roomData.ID))
                {
                    profitBonus *= itemData.ItemValue;
                    Debug.Log(itemData.Description);
                }
                if (itemData != null && itemData.ItemType == ItemType.LoadingTimeBonus && itemData.RoomID.Contains(roomData.ID))
                {

                    timeBonus /= itemData.ItemValue;
                }
            }


            var matchLevelBonusRoomAchievements = ConfigReader.ReadRoomAchievementsData().FindAll(e => e.BONUSTYPE == BonusType.Profit && !(e.Level > roomData.Level));
            matchLevelBonusRoomAchievements.ForEach(e => { profitBonus *=e.Bonusvalue; });

            var matchLevelTimeBonusRoomAchievements = ConfigReader.ReadRoomAchievementsData().FindAll(e => e.BONUSTYPE == BonusType.CollectingTimeSpeed && !(e.Level > roomData.Level));
            matchLevelTimeBonusRoomAchievements.ForEach(e => { timeBonus *= e.Bonusvalue; });

            roomData.ProfitBonus = profitBonus;
            roomData.LoadingTimeBonus = timeBonus;
        }

        public static double TotalRoomLoadingTime(IRoomData roomData, IPlayerData playerData)
        {
            // A bonus below 1 is replaced by its reciprocal on roomData itself (0.5 becomes 2).
            // Base time 60 with bonus 2 and player bonus 1 then gives 30.
            if (roomData.LoadingTimeBonus < 1) {
                roomData.LoadingTimeBonus = 1 / roomData.LoadingTimeBonus;
            }

            var result = (roomData.Info.BaseLoadingTime * 1f) / roomData.LoadingTimeBonus * playerData.Bonus.LoadingTimeBonus;
            return result;
        }

        /// <summary>
        /// Adds gas, kill and unlocked-room terms and subtracts the survivors from the last
        /// restart. A negative sum is clamped to 0 before 36 per finished moving-on is added.
        /// </summary>
        public static BigDouble OLD_NumberOfSurvivorCanBeCollected(IPlayerData playerModel)
        {
            var result = (playerModel.Car.DistanceBonus *
                            (playerModel.Detail.totalGasSinceLastTimeReset / (3 * ZombieMath.PowerOfTwelve)))
                            + new BigDouble(playerModel.OtherInfo.LifeTimeZombiesKilled / (playerModel.Detail.level * 10d) + Math.Pow(playerModel.Detail.totalRoomIDUnlocked, 4) / 12)
                            - playerModel.Detail.previousSurvivorFromLastTimeRestart;

            result = ((result < 0 ? 0 : result) + playerModel.OtherInfo.LifeTimeMovingOnFinished * 36).RoundSmall(200);
            return result;
        }

        public static BigDouble NumberOfSurvivorCanBeCollected(IPlayerData playerModel)
		{
            // Gas of 10^12 gives 1 here, so DistanceBonus 1 yields a gross count of 600 before
            // past survivors are subtracted.
            BigDouble temp = (playerModel.Detail.totalGasSinceLastTimeReset / ZombieMath.PowerOfTwelve).Pow(0.36);

            BigDouble result;
            // If the subtraction throws, the gross value is used instead.
            try
            {
                result = (playerModel.Car.DistanceBonus * 600) * temp - playerModel.OtherInfo.TotalSurvivorSinceGameStarted;
            }
            catch(Exception)
            {
                result = (playerModel.Car.DistanceBonus * 600) * temp;
            }
            return result < 0 ? 0 : result.RoundSmall(200);
        }

        /// <summary>
        /// Adds car percentage × gas / 10^12, kills / (level × zValue) in integer division, rooms^4
        /// / 12 minus lastSurvivor, and 4 per restart. 25 kills at level 1 with zValue 10 give 2,
        /// not 2.5; level × zValue must be non-zero. Sums below 1 return 0.
        /// </summary>
        public static BigDouble NumberOfSurvivorCanBeCollected (float carUpgradePercentage, BigDouble gas, int numberOfKilledZombie, int level, BigDouble lastSurvivor, int totalRoomUnlocked, int restartTimes, int xValue = 118, int yValue = 14, int zValue = 10)
		{
            var result = (carUpgradePercentage * (gas / ZombieMath.PowerOfTwelve)) +
                          new BigDouble((numberOfKilledZombie / (level * zValue)))
                                     + (BigDouble)((Math.Pow(totalRoomUnlocked, 4) / 12)
                                     - lastSurvivor)
                                     + (restartTimes * 4);

            if (result < 1)
            {
                return 0;
            }


            return result.RoundSmall(200);
        }

		/// <summary>
		/// 10^1.5 ≈ 31.62, so gas 3162.3 gives √100 = 10 times the percentage.
		/// </summary>
		public static BigDouble CarTravelDistance (float carUpgradePercentage, BigDouble gas)
        {
            return (carUpgradePercentage * (gas / (BigDouble)Math.Pow(10, 1.5)).Pow(.5f)).RoundSmall(200);
        }

		/// <summary>
		/// Formats to 6 significant digits. The exponent form "1.23457e+07" splits exponent 7 into
		/// 2 thousand-groups with remainder 1, giving 12.3457 and the suffix numbered 2. The plain
		/// form, below 10^6, uses K and divides by 1000 when the integer part has 4 or more digits,
		/// so 12345 → 12.345 K.
		/// </summary>
		public static ShortDouble DoubleToShortDouble (double value)
		{
			var temp = value.ToString ("g6");
			ShortDouble shortDouble = new ShortDouble ();
			string[] array = temp.Split ('e');

			if (array.Length > 1) 
			{
				int power = int.Parse (array[1].Substring(1,array[1].Length - 1));
				int level = power / 3;
				int remainder = power % 3;
				shortDouble.prefixValue = float.Parse (array [0]) * Mathf.Pow (10, remainder);
				shortDouble.postfixValue = ((PostFixShortcut)(byte)level).ToString ();
			} else 
			{
				var integralNumber = array[0].Split ('.')[0];
				if (integralNumber.Length >= 4)
				{
					shortDouble.postfixValue = PostFixShortcut.K.ToString ();
					shortDouble.prefixValue = (float)value / 1000;
				}
				else
				{
					shortDouble.postfixValue = string.Empty;
					shortDouble.prefixValue = (float)value;
				}
			}

			return shortDouble;
        }

        public static BigDouble GasPerSecond(this RoomViewModelCollection roomModel) {
            BigDouble gasPerSecond = new BigDouble(0);
            for (int i = 0; i < roomModel.Count; i++) {
                if (roomModel[i].model.IsUnlocked)
                {
                    gasPerSecond += roomModel[i].model.RoomRevenuePerSecond;
                }
            }
            return gasPerSecond;
        }


        public static BigDouble DuplicatedBluePrintPartGasBonus(this RoomViewModelCollection roomModel)
        {
            return (GasPerSecond(roomModel) * 1.5f).RoundSmall(200);
        }

        /// <summary>
        /// Locked rooms are recalculated too; stored revenues reflect the bonuses only as of the
        /// last call.
        /// </summary>
        public static void ReCalculatedAllRoomRevenue(RoomViewModelCollection roomViewModelCollection, IPlayerData playerData) {

            for (int i = 0, count = roomViewModelCollection.Count; i < count; ++i) {

                var room = roomViewModelCollection[i];
                room.model.RoomRevenue = ZombieMath.RoomRevenue(room.model, playerData);
            }
        }

        public static void ReCalculatedRoomRevenue(IRoomData roomData, IPlayerData playerData) {

            roomData.RoomRevenue = ZombieMath.RoomRevenue(roomData, playerData);
        }

        /// <summary>
        /// Room 0 seeds the maximum whether or not it is unlocked, so the collection must hold at
        /// least one room.
        /// </summary>
        public static BigDouble HeighestTapProductionBonus(RoomViewModelCollection roomViewModelCollection, IPlayerData playerData) {

            BigDouble a = ZombieMath.PerTapProductionBonus(roomViewModelCollection[0].model, playerData);

            for (int i = 1, count = roomViewModelCollection.Count; i < count; ++i) {

                var room = roomViewModelCollection[i];
                if (!room.model.IsUnlocked) {

                    continue;
                }

                var b = ZombieMath.PerTapProductionBonus(room.model, playerData);
                if (a < b) {

                    a = b;
                }
            }

            return a;
        }

        public static string ConvertToWackyString(this float realValue) {

            return ConvertToWackyString((BigDouble)realValue);
        }

        public static string ConvertToWackyString(this int value) {

            return ConvertToWackyString((BigDouble)value);
        }

        /// <summary>
        /// With neutral bonuses (tap 1, survivor 0, profit 1), level 4, price 100, time 1 and ID 2,
        /// this gives 4 × 10 / 2 = 20.
        /// </summary>
        public static BigDouble PerTapProductionBonus(IRoomData roomData, IPlayerData playerData) {

            var x = (double)playerData.Tap.ProfitBonus * (1 + playerData.Bonus.TotalSurivorProfitBonus) * (BigDouble)roomData.ProfitBonus * roomData.Level
                    * Math.Sqrt(roomData.Info.BaseSellingPrice / roomData.Info.BaseLoadingTime) / roomData.Info.ID;
            return x.RoundSmall(200);
        }

        /// <summary>
        /// Sums this rarity's counts from index level to the end: [5, 3, 2, 1] at level 2 gives 3,
        /// and a level past the list gives 0.
        /// </summary>
        public static int MaxCardOfRarityAtLevel(RarityType cardRarity, int level) {

            if (level == 0) {

                return 1;
            }

            int result = 0;
            var data = ConfigReader.ReadCardLevelData()[cardRarity];

            for (int i = 0; i < data.Count; ++i) {

                if (i >= level) {

                    result += data[i];
                }
            }

            return result;
        }

		/// <summary>
		/// Zero parts are left out: 1 day, 5 minutes and 3 seconds give "1D 5M 3SEC", and a zero
		/// span gives an empty string.
		/// </summary>
		public static string TimeSpanToString(this TimeSpan time)
		{
			var d = time.Days > 0 ? time.Days.ToString() + "D " : System.String.Empty;
			var h = time.Hours > 0 ? time.Hours.ToString() + "H " : System.String.Empty;
			var m = time.Minutes > 0 ? time.Minutes.ToString() + "M " : System.String.Empty;
			var s = time.Seconds > 0 ? time.Seconds.ToString() + "SEC" : System.String.Empty;
			return d + h + m + s;
		}

		/// <summary>
		/// Only the largest non-zero unit of hours, minutes and seconds is shown, so 2 h 30 min
		/// gives "2H".
		/// </summary>
		public static string ShortTime(this TimeSpan time)
		{
			if (time.Hours > 0)
			{
				return time.Hours.ToString() + "H";
			}
			else if (time.Minutes > 0)
			{
				return time.Minutes.ToString() + "M";
			}
			else if (time.Seconds > 0)
			{
				return time.Seconds.ToString() + "S";
			}
			return System.String.Empty;

		}

        private static double minToConvert = 1000;

        /// <summary>
        /// Below 1000, values print with 3 significant digits: 5.678 → "5.68", 123.4 → "123".
        /// </summary>
        public static string ConvertToWackyStringWithoutFloatPoint(this double realValue)
        {
            if (realValue >= minToConvert)
            {
                BigDouble value = new BigDouble(realValue);
                return ConvertToWackyString(value);

            }

            return realValue.ToString("G3");

        }

        public static string ConvertToWackyString(this BigDouble bigNumber, int precision = 2) {

            // Values from 10^3 up have 5 taken off three orders below the leading digit (added for negatives).
            var temp = bigNumber.exponent >= 3 ? bigNumber - BigDouble.create(5 * Math.Sign(bigNumber.numerator), bigNumber.exponent - 3) : bigNumber;

            // If the subtraction lowered the exponent, the original value is used: 1000 − 5 = 995
            // drops to exponent 2, while 1234 − 5 = 1229 keeps 3.
            temp = temp.exponent >= bigNumber.exponent ? temp : bigNumber;

            precision = temp.exponent >= bigNumber.exponent || (int)bigNumber.exponent % 3 == 0 ? precision : precision - 1;

            string result = BigString.ToString(temp, precision);
            return result;
        }
    }
}
