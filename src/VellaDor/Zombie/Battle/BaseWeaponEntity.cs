/*
 * SetupData turns the weapon's sheet row, its room's bonuses and the battle-wide additional data
 * into Properties, and Initial then starts FireRoutine on the battle routine runner. SetupData
 * must come first, because FireRoutine reads rawData for the projectile name and Properties for
 * every shot. Each pass of the loop picks a target with FindTarget and hands the projectile this
 * weapon, so its hits can add to TotalDamage.
 */
using System.Collections;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A room's weapon in battle. After Initial it fires once every fire interval of battle time
    /// at the nearest live zombie within its attack range: a projectile from Battle/Projectiles/
    /// and the trimmed weapon name, flown from the weapon to the zombie.
    /// </summary>
    public class BaseWeaponEntity : MonoBehaviour
    {
        public class WeaponProperties
        {
            public double Damage;
            public float CriticalRate;
            public float AreaDamageRange;
            public float AttackRange;
            public float FireInterval;
        }

        /// <summary>
        /// Damage of one shot at card level 1 with no bonus, seconds of battle time between shots,
        /// chance of a critical hit.
        /// </summary>
        public double baseDamage = 10;
        public float baseFireInterval = 1f;
        public float baseCriticalRate = 0.1f;
        public float projectileSpeed = 30f;

        public WeaponRawData rawData;
        public int RoomID;
        public int Level;
        public double TotalDamage;
        public WeaponProperties Properties = new WeaponProperties();

        public void SetupData(WeaponRawData rawData, IRoomData room, int level)
        {
            var additional = ServiceLocator.Get<IBattleGlobalProperties>().additionalData;
            this.rawData = rawData;
            RoomID = room.ID;
            Level = level;
            // Starts the damage tally afresh for this setup; hits credited to this weapon add to
            // it.
            TotalDamage = 0;
            // A level below 1 counts as 1. Example: level 3, AtkDmgBonus 1.2, multiplier 1 and
            // additional damage 1.1 give 10 × 3 × 1.2 × 1 × 1.1 = 39.6.
            Properties.Damage = baseDamage * Mathf.Max(level, 1) * room.AtkDmgBonus * room.Info.WeaponDamageMultiplier * additional.damage;
            Properties.CriticalRate = baseCriticalRate;
            Properties.AreaDamageRange = rawData.Baseareadamage;
            Properties.AttackRange = rawData.Baseattackrange + BattleConstant.ATTACK_RANGE_OFFSET;
            // Speed bonuses shorten the interval: AtkSpeedBonus 1.25 with additional attack speed
            // 1 gives 1 / 1.25 = 0.8 s between shots.
            Properties.FireInterval = baseFireInterval / (float)(room.AtkSpeedBonus * additional.attackSpeed);
        }

        public void Initial()
        {
            ServiceLocator.Get<IBattleRoutineRunner>().StartCoroutine(FireRoutine());
        }

        IEnumerator FireRoutine()
        {
            var battleController = ServiceLocator.Get<IBattleController>();
            var runner = ServiceLocator.Get<IBattleRoutineRunner>();
            // Loaded once per routine; if no prefab matches the trimmed name, the loop only waits
            // frame by frame and never fires.
            GameObject projectilePrefab = Resources.Load<GameObject>(BattlePrefabName.PROJECTILE_FOLDER + rawData.Name.Trim());
            // Unity's null check turns true once the component is destroyed, which ends the
            // routine.
            while (this != null)
            {
                BaseZombieEntity target = FindTarget(battleController);
                if (target != null && projectilePrefab != null)
                {
                    var projectile = ObjectPool.Spawn(projectilePrefab, battleController.battleRoot).GetComponent<BaseProjectile>();
                    projectile.transform.position = transform.position + BattleConstant.FIRE_POSITION_OFFSET;
                    projectile.InitialToFly(target, Properties.FireInterval, projectileSpeed, transform.position + BattleConstant.FIRE_POSITION_OFFSET,
                        Properties.Damage, Properties.CriticalRate, Properties.AreaDamageRange, this);
                    yield return runner.TimeScaleIndependentWaitForSeconds(Properties.FireInterval);
                }
                else
                {
                    // No target or no prefab: look again next frame.
                    yield return null;
                }
            }
        }

        BaseZombieEntity FindTarget(IBattleController battleController)
        {
            BaseZombieEntity nearest = null;
            // Starting at the attack range leaves anything farther out; distance is along x only,
            // and with <= a tie goes to the later zombie. Example: range 20, zombies 15 and 8
            // away, the one 8 away wins.
            float nearestDistance = Properties.AttackRange;
            foreach (var zombie in battleController.ZombieCollection)
            {
                float distance = Mathf.Abs(zombie.transform.position.x - transform.position.x);
                if (zombie.IsAlive && distance <= nearestDistance)
                {
                    nearest = zombie;
                    nearestDistance = distance;
                }
            }
            return nearest;
        }
    }
}
