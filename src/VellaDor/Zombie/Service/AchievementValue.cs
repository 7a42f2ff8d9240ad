/*
 * Integer thresholds kept as constants: a room cap of 15, five level steps, and counts for yolo
 * boosts used, ads watched, friends invited and zombies killed.
 */
namespace VellaDor.Zombie.Service
{
    /// <summary>
    /// C# copies const values into callers when they compile, so changing one here requires
    /// rebuilding every assembly that reads it.
    /// </summary>
    public static class AchievementValue
    {
        public const int MAX_ROOM = 15;

        public const int REACHING_LEVEL_1 = 10;
        public const int REACHING_LEVEL_2 = 25;
        public const int REACHING_LEVEL_3 = 50;
        public const int REACHING_LEVEL_4 = 80;
        public const int REACHING_LEVEL_5 = 99;

        public const int TOTAL_YOLO_BOOST_USED = 100;

        public const int WATCHING_ADS_TIMES_1 = 100;
        public const int WATCHING_ADS_TIMES_2 = 500;

        public const int TOTAL_INVITED_FRIENDS_1 = 10;
        public const int TOTAL_INVITED_FRIENDS_2 = 25;

        public const int LIFE_TIME_ZOMBIES_KILLED_1 = 500;
        public const int LIFE_TIME_ZOMBIES_KILLED_2 = 3000;
    }
}
