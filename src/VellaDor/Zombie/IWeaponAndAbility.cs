/*
 * One weapon or ability card: display text, card count and level, image, equipped room, rarity,
 * kind flags, attack, speed and area stats, two named bonuses, ability timing, unlock level, a new
 * marker, read-only base stats, and ToJson output.
 */
using VellaDor.Database.Google;

namespace VellaDor.Zombie
{
    public interface IWeaponAndAbility
    {
        string DisplayName { get; }
        string Name { get; set; }
        string Description { get; }
        int Cards { get; set; }
        int Level { get; set; }
        string image { get; set; }
        int roomIdEquip { get; set; }
        RarityType rarityType { get; set; }
        /// <summary>
        /// The three kind flags are separate getters, and the interface alone does not make them
        /// exclusive.
        /// </summary>
        bool isWeapon { get; }
        bool isActiveAbility { get; }
        bool isPassiveAbility { get; }
        double atk { get; set; }
        double speed { get; set; }
        double areaDame { get; set; }
        float firstBonus { get; set; }
        float secondBonus { get; set; }
        string firstBonusName { get; }
        string secondBonusName { get; }
        float ability { get; set; }
        float activeTime { get; set; }
        float coolDown { get; set; }

        string abilityName { get; set; }
        int unlockAt { get; }
        bool isNew { get; set; }
        double baseDamage { get; }
        double baseSpeed { get; }

        JSONObject ToJson();
    }
}
