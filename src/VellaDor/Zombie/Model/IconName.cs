/*
 * Holds sprite names as compile-time string constants, grouped by use: currency icons, the three
 * zombie health bar states, toggle and button icons, the level reward kinds and the chest tiers.
 * Callers hand these strings to sprites by name, so each value has to match a sprite name exactly,
 * and changing one means renaming the sprite to match.
 */
namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// Sprite names the code sets on tk2d sprites.
	/// </summary>
	public static class IconName
	{
		public const string Gas = "icon_gas";
		public const string Diamond = "icon_diamond";
		public const string ToolBox = "icon_toolbox";

		public const string ZHeathBarState1 = "zombieHPbar_state1";
		public const string ZHeathBarState2 = "zombieHPbar_state2";
		public const string ZHeathBarState3 = "zombieHPbar_state3";

		public const string BuildFloorDone = "icon_buildfloor_done";
		public const string CarEmpty = "icon_car_empty";
		public const string Video = "icon_video";
		public const string GreenTick = "icon_green_tick";
		public const string GameCenterOn = "icon_gamecenter_on";
		public const string GameCenterOff = "icon_gamecenter_off";
		public const string SyncOn = "icon_sync_on";
		public const string SyncOff = "icon_sync_off";
		public const string LuckyWheel = "icon_luckywheel";
		public const string Cancel = "icon_cancel";

		public const string LevelRewardTimeFaster = "icon_levelreward_timefaster";
		public const string LevelRewardMoreProfit = "icon_levelreward_moreprofit";
		public const string LevelRewardAtkDame = "icon_levelreward_atkdamage";
		public const string LevelRewardAtkSpeed = "icon_levelreward_atkspeed";

		/// <summary>
		/// The three chest tiers are separate sprites, chosen by the caller.
		/// </summary>
		public const string commonChest = "icon_common_chest";
		public const string rareChest = "icon_rare_chest";
		public const string legendaryChest = "icon_legendary_chest";
	}
}
