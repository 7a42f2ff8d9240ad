/*
 * Mission numbers for GameStory.ShowMission; 1 also equals StoryName.FirstTimeOpenChestShop there.
 */
namespace VellaDor.Zombie.Tutorial
{
	public enum TutorialMission
	{
		SaleMan = 1
	}
}
