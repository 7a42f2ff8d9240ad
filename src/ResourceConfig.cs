/// <summary>
/// Resources paths of the prefabs and templates the game loads or spawns through ObjectPool.
/// </summary>
public static class ResourceConfig
{
	/// <summary>
	/// These strings are paths relative to a Resources folder, without file extension, as
	/// Resources.Load expects; the zombie prefabs sit under "Zombie/".
	/// </summary>
	public const string WalkerPrefab = "Zombie/Walker";
	public const string ZombieTutorial = "Zombie/ZombieTutorial";
	public const string ZombieFly = "Zombie/ZombieFly";
	public const string ZombieFast = "Zombie/ZombieFast";
	public const string ZombieSlow = "Zombie/ZombieSlow";
	public const string ZombieVerySlow = "Zombie/ZombieVerySlow";

	/// <summary>
	/// Effect prefabs sit under "FX/". When ObjectPool spawns one by path, it keeps recycled copies
	/// per loaded prefab, so each path gets its own stack.
	/// </summary>
	public const string GasEffect = "FX/GasEffect";
	public const string FXZombieTap = "FX/FXZombieTap";
	public const string FXRoomBuilding = "FX/FXRoomBuilding";

	public const string FXBluePrintDoubleProfit = "FX/FXBluePrintDoubleProfit";
	public const string FXBluePrintFull = "FX/FXBluePrintFull";
	/// <summary>
	/// The host also registers a sibling of each of these four slot effects with "_Duplicated"
	/// appended, e.g. "FX/FXBluePrintSlotSix_Duplicated".
	/// </summary>
	public const string FXBluePrintSlotThree = "FX/FXBluePrintSlotThree";
	public const string FXBluePrintSlotFour = "FX/FXBluePrintSlotFour";
	public const string FXBluePrintSlotSix = "FX/FXBluePrintSlotSix";
	public const string FXBluePrintSlotEight = "FX/FXBluePrintSlotEight";

	public const string FXLuckySpin3Diamonds = "FX/FXLuckySpin3Diamonds";
	public const string FXLuckySpin10Diamonds = "FX/FXLuckySpin10Diamonds";
	public const string FXLuckySpinBigTime = "FX/FXLuckySpinBigTime";
	public const string FXLuckySpinSmallTime = "FX/FXLuckySpinSmallTime";
	public const string FXLuckySpinExtraSpin = "FX/FXLuckySpinExtraSpin";
	public const string FXLuckySpinLevelUpDiscount = "FX/FXLuckySpinLevelUpDiscount";
	public const string FXLuckySpinToolbox = "FX/FXLuckySpinToolbox";
	public const string FXLuckySpinYoloBoost = "FX/FXLuckySpinYoloBoost";

	public const string DailyRewardItem = "UI/DailyRewardItem";
	/// <summary>
	/// Unlike the others, this path has no folder, so it names an asset at a Resources root.
	/// </summary>
	public const string IAPItemInformation = "IAPItemInformation";
	public const string IAPTemplate = "UI/IAPTemplate";
	public const string ItemRoomAchievementTemplate = "UI/ItemRoomAchievementTemplate";
	public const string ItemUpgradeTemplate = "UI/ItemUpgradeTemplate";
	/// <summary>
	/// Equals SmallBluePrintPrefix with 3 appended; the host always adds 3 to the blueprint counts,
	/// so it registers this path.
	/// </summary>
	public const string SmallBluePrint3 = "BluePrint/SmallBluePrint3";
	/// <summary>
	/// A blueprint count is appended to form the path: with 4 it gives "BluePrint/SmallBluePrint4".
	/// </summary>
	public const string SmallBluePrintPrefix = "BluePrint/SmallBluePrint";
}
