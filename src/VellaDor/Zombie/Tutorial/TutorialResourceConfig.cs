/*
 * Each value is a path handed to ObjectPool.Spawn together with a parent transform, as
 * YoloBoostStep does for the coffee-time button; the spawned effect goes back with Recycle when
 * the step ends.
 */
namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Pool paths of the tutorial's blink effects.
	/// </summary>
	public static class TutorialResourceConfig
	{
		public const string FXCircleButtonBlink = "Tutorial/FXCircleButtonBlink";
		public const string FXWeaponSlotButtonBlink = "Tutorial/FXWeaponSlotButtonBlink";
		public const string FXInvetoryWeaponButtonBlink = "Tutorial/FXInvetoryWeaponButtonBlink";
		public const string FXUseItemButtonBlink = "Tutorial/FXUseItemButtonBlink";
		public const string FXInventoryBackButtonBlink = "Tutorial/FXInventoryBackButtonBlink";
		public const string FXSpinAfterBattle = "Tutorial/FXSpinAfterBattle";
		public const string FXBattleBonusRewardButton = "Tutorial/FXBattleBonusRewardButton";
	}
}
