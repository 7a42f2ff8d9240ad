/*
 * Byte enum of 21 tutorial steps, numbered implicitly by line order from BuildBedroom at 0 to
 * FirstTimeWinBattle at 20. The blank lines do not affect the numbering.
 */
namespace VellaDor.Zombie
{
    public enum TutorialStepName : byte
    {
        BuildBedroom = 0,
        Collect15Gas,
        BuildGardenFloor,
        Collect70Gas,

        LevelUp,

        UpgradeRoom,

        YoloBoost,

        AlmightyFinger,
        KillZombie,
        CoffeeTime,

        AddFriend,
        LuckyWheel,

        MovingOn,

        Survivor,

        BluePrint,

        ManagerIntroduction,
        WorkShopManagerIntroduction,
        FirstTimeOpenChestShop,
        FirstTimeBattle,
        FirstTimeOpenChest,
        FirstTimeWinBattle
    }
}
