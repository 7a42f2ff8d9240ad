/*
 * Gathers shared timing, bonus, store-link, season and banner values as public static fields that
 * are read across the zombie game. Durations use mixed units: CorruptionTime is in milliseconds,
 * the other commented durations are in seconds, FacebookExtendTimeHours is in hours and
 * FacebookFriendsCountDownDays is in days. The season markers are DateTime tick counts computed
 * once, when the type is initialized. None of the fields is readonly or const, so any code can
 * change them at runtime.
 */
using UnityEngine;

namespace VellaDor.Zombie.Common
{
    public class ZombieGameConstant
    {
        /// <summary>
        /// 900000 ms is 15 minutes, so this value is in milliseconds, unlike the second-based
        /// counts below.
        /// </summary>
        public static int CorruptionTime = 900000; // 15m
        public static int MaxTimeComeBack = 4000000;
        public static string GooglePlayStoreLink = "https://play.google.com/store/apps/details?id=com.example.idlegame";
        public static string AppleStoreLink = "https://itunes.apple.com/us/app/example-idle-game/id0000000000";
        public static int FlyZombieMinimumTimeAppearOnScreen = 300; // 5m
        public static int MovingOnSecond = 86400; // 24h
        public static int FogAwaySecond = 14400; // 4h
        public static int FogAwayOneHour = 3600; // 1h
        public static int CoffeeTimeSecond = 20;

        /// <summary>
        /// These are float multipliers; 2f doubles whatever amount it is applied to.
        /// </summary>
        public static float FogAwayProfitBonus = 2f;
        public static float CoffeTimeProfitBonus = 2f;
        public static float DefaultCoffeeTimeProfiBonus = 2f;

        public static int FacebookExtendTimeHours = 24;

        public static float FacebookFriendsCountDownDays = 7f;
        public static int LuckySpinCountDown = 3600; // 1h
        public static int CoffeeTimeCountDown = 7200;
        public static int DefaultSpin = 20;

        public static int SaleManOfferTime = 60; // 1m
        public static int DailyDoubleTime = 86400; // 24h

        // Battle Countdown: 20s
        public static int BattleCountDown = 20;

        // FreeNormalChest
        public static int FreeNormalChest = 28800; // 8h

        //Leaderboards
        public static int OnSeasonTime = 604800; // 7 days
        /// <summary>
        /// Ticks are 100-nanosecond units counted from DateTime.MinValue. No DateTimeKind is given,
        /// so these values are Unspecified rather than UTC or local.
        /// </summary>
        public static long StartSeason = new System.DateTime(2017, 10,27,0,0,0).Ticks;
        public static long NextSeason = new System.DateTime(2018, 12, 22, 0, 0, 0).Ticks;
        public static long EndSeason = new System.DateTime(2017, 11, 17, 0, 0, 0).Ticks;
        /// <summary>
        /// 24 h × 3600 s × 10,000,000 ticks per second = 864,000,000,000, the same value as
        /// TimeSpan.TicksPerDay.
        /// </summary>
        public static long TicksPerDay = 864000000000;

        //Season bundle Ids
        public static string DefaultBanner = "Default";
        public static string HalloweeenBanner = "Halloween";
        public static string TurkeyBanner = "TurkeyInvasion";
        public static string SantaSlay = "SantaSlay";
        public static string ZombieCarnival = "ZombieCarnival";
        public static string NewYearBlowout = "NewYearBlowout";
        public static string LuckOfTheDieRish = "LuckOfTheDieRish";
        public static string AprilFoolSlay = "AprilFoolSlay";
        public static string MotherDayMonster = "MotherDayMonster";
        public static string JuneBugHunt = "JuneBugHunt";
        public static string IndependenceDay = "IndependenceDay";
        public static string BackToDrool = "BackToDrool";
        public static string Heatwave = "Heatwave";

        //The conversion tracking code
        public static string GoogleAdWordsConversionTrackingCode = "YOUR_ADWORDS_CONVERSION_CODE";
    }
}
