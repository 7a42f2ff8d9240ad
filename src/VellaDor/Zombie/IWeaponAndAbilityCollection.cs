/*
 * Groups weapons, active abilities and passive abilities, with lookup by name and a reset for one
 * entry by name or for all.
 */
namespace VellaDor.Zombie
{
	public interface IWeaponAndAbilityCollection
	{
        WeaponCollection weaponCollection { get; set; }
        ActiveAbilityCollection activeAbilityCollection { get; set; }
        PassiveAbilityCollection passiveAbilityCollection { get; set; }
        IWeaponAndAbility FindByName(string name);

        void ResetByName(string name);
        void ResetAll();
    }
}
