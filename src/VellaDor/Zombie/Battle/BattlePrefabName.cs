/*
 * Resources paths used by the battle code. Some are prefab folders that callers join with names,
 * and some are config asset names passed to Resources.Load. The fields are static but not const,
 * so any code can reassign them at runtime.
 */
namespace VellaDor.Zombie.Battle
{
    public static class BattlePrefabName
    {
        /// <summary>
        /// Loaded by InitSkillRoutine and instantiated once for each of the MAX_ACTIVE_SKILL button
        /// slots.
        /// </summary>
        public static string ACTIVE_SKILL_UI = "Battle/Skill/ActiveSkillTemplate";
        /// <summary>
        /// Joined as folder + name + postfix, so the weapon "AlarmClock" loads
        /// "Battle/Weapon/AlarmClockWeapon".
        /// </summary>
        public static string WEAPON_PREFABS_FOLDER = "Battle/Weapon/";
        public static string WEAPON_POST_FIX = "Weapon";
        public static string ZOMBIE_PREFABS_FOLDER = "Battle/Zombie/";

        public static string ROOM_TEMPLATE = "Battle/Prefabs/BattleRoomTemplate";

        public static string PROJECTILE_FOLDER = "Battle/Projectiles/";
        public static string BATTLE_CONTEXT = "Battle/Prefabs/BattleContext";
	
        public static string BATTLE_CAMERA_HUD = "Battle/Prefabs/BattleCameraHUD";

        public static string WAVE_CONFIG_DATA = "VellaDor.Database.Google.BattleWave";
        public static string SEASON_WAVE_DATA = "VellaDor.Database.Google.SeasonBattleWave";
        /// <summary>
        /// Loaded by InitSkillRoutine, while the passive config below is loaded by
        /// InitialPassiveSkill.
        /// </summary>
        public static string ACTIVE_ABILITY_CONFIG_DATA = "VellaDor.Database.Google.ActiveAbility";
        public static string PASSIVE_ABILITY_CONFIG_DATA = "VellaDor.Database.Google.PassiveAbility";
        public static string ZOMBIE_CONFIG_DATA = "VellaDor.Database.Google.Zombie";
        public static string DIRECT_WAVE_REWARD = "VellaDor.Database.Google.SeasonBattleReward";
        public static string LEAGUE_INFO = "VellaDor.Database.Google.LeagueInfo";
        public static string SEASON_BATTLE_TIME = "VellaDor.Database.Google.SeasonBattleTime";
        public static string RANK_TIERS_REWARD = "VellaDor.Database.Google.RankTiersReward";
        public static string LEAGUE_UPGRADE_FACTOR = "VellaDor.Database.Google.LeagueUpgradeFactor";
        /// <summary>
        /// Loaded by InitialWeaponRoutine and searched by weapon name for each unlocked room.
        /// </summary>
        public static string WEAPON_CONFIG_DATA = "VellaDor.Database.Google.Weapon";
        public static string CARD_LEVEL_CONFIG_DATA = "VellaDor.Database.Google.CardLevelData";
        public static string CHEST_CONFIG_DATA = "VellaDor.Database.Google.ChestData";
        public static string ROOM_ACHIEVEMENTS_DATA = "VellaDor.Database.Google.RoomAchievements";
        public static string All_ROOM_ACHIEVEMENTS_DATA = "VellaDor.Database.Google.AllRoomAchievements";
        public static string BATTLE_BONUS_GIFT_DATA = "VellaDor.Database.Google.BattleBonusGifts";
        public static string VARIABLE_SHOP_OFFER_DATA = "VellaDor.Database.Google.VariableShopOfferItem";
        /// <summary>
        /// Holds the same path as RANK_TIERS_REWARD, so either name loads the same asset.
        /// </summary>
        public static string RANK_TIERS_REAWARD_DATA = "VellaDor.Database.Google.RankTiersReward";
        public static string ROOM_INFO = "VellaDor.Database.Google.RoomInfo";

        public static string REDFLOOR = "RedBuilding/RedFloor";
        public static string REDROOF = "RedBuilding/RedRoof";

        public static string ATROCIOUS_ACID = "Battle/Skill/AtrociousAcidObj_Room_";
        public static string ACID_FLASH = "Acid/AcidFlash";

        public static string CHOPPER_HIT = "Chopper/Chopper_Hit";
    }
}
