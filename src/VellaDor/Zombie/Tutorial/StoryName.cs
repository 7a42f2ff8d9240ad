/*
 * Names of the tutorial stories; GameStory looks one up in StoryConfig and passes its int value on
 * as the mission number.
 */
namespace VellaDor.Zombie.Tutorial
{
	public enum StoryName
	{
		EnterPlayerNameRequest,
		FirstTimeOpenChestShop,
		FirstTimeOpenRoomManagement,
		FirstTimeEquipWeapon,
		FirstTimeEquipActiveAbility,
		FirstTimeEquipPassiveAbility,
		EquipPassiveInstanceActiveAbility,
		EquipMoreWeapon,
		FirstTimeWinBattle,
		HireManagerToWorkShop,
		ManagerIntroduction,
		MovingOn
	}
}
