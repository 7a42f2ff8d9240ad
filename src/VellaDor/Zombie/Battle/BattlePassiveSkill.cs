using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Applies a room's passive ability to the battle's AdditionalData. A bonus is its first value
    /// plus its upgrade value for each level above 1: a fraction more damage or attack speed, a
    /// fraction less zombie speed or health, or whole extra battle health for PernaltyZombie.
    /// </summary>
    public static class BattlePassiveSkill
    {
        public static void Init(PassiveAbilityRawData config, int level)
        {
            var data = ServiceLocator.Get<IBattleGlobalProperties>().additionalData;
            int upgrades = Mathf.Max(level - 1, 0);
            float first = config.Firstbonus + config.Firstupgradebonus * upgrades;
            float second = config.Secondbonus + config.Secondupgradebonus * upgrades;

            switch (config.PASSIVEBONUSTYPE)
            {
                case PassiveBonusType.ZombieSpeed:
                    data.zombieSpeed *= 1 - first;
                    break;
                case PassiveBonusType.AttackSpeed:
                    data.attackSpeed *= 1 + first;
                    break;
                case PassiveBonusType.AttackSpeedNZombieSpeed:
                    data.attackSpeed *= 1 + first;
                    data.zombieSpeed *= 1 - second;
                    break;
                case PassiveBonusType.Damage:
                    data.damage *= 1 + first;
                    break;
                case PassiveBonusType.DamageNAttackSpeed:
                    data.damage *= 1 + first;
                    data.attackSpeed *= 1 + second;
                    break;
                case PassiveBonusType.DamageNZombieSpeed:
                    data.damage *= 1 + first;
                    data.zombieSpeed *= 1 - second;
                    break;
                case PassiveBonusType.PernaltyZombie:
                    data.additionalBattleHealth += (int)first;
                    break;
                case PassiveBonusType.ZombieHP:
                    data.zombieHP *= 1 - first;
                    break;
            }
        }
    }
}
