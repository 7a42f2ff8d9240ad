/*
 * Implements IZombieWaveController with empty handlers for the battle start, the next wave and the
 * end of all waves. Also defines AdditionalData, four float values that start at 1 and an extra
 * battle health that starts at 0.
 */
namespace VellaDor.Zombie.Battle
{
    using UnityEngine;
    using VellaDor.Utils;

    public class ZombieWaveController : IZombieWaveController
    {
        public ZombieWaveController()
        {
        }

        void IZombieWaveController.BattleBegin()
        {
        }

        void IZombieWaveController.NextWave()
        {
        }

        void IZombieWaveController.FinishedAllWave()
        {
        }
    }

    public class AdditionalData
    {
        public float damage = 1;
        public float attackSpeed = 1;
        public float zombieSpeed = 1;
        public float zombieHP = 1;
        public int additionalBattleHealth = 0;

        /// <summary>
        /// The constructor repeats the field initializers, so every new instance starts at these
        /// values.
        /// </summary>
        public AdditionalData() {
            damage = 1;
            attackSpeed = 1;
            zombieSpeed = 1;
            zombieHP = 1;
            additionalBattleHealth = 0;
        }
    }
}
