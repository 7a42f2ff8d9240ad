/*
 * Five int states in line order, from OpenChestShop at 0 to FirstBattle at 4.
 */
namespace VellaDor.Zombie.Tutorial
{
    public enum FirstTimeOpenChestState
    {
        OpenChestShop,
        EquipWeapon,
        EquipActiveAbility,
        EquipPassiveAbility,
        FirstBattle
    }
}
