/*
 * Battle state and setup in one place: scene transforms, the wave config, live zombie and weapon
 * lists, and counters for gas reward, health, time, kills, zombies generated and the wave number.
 * It also holds the setup calls for general, weapon, zombie and skill parts, calls to start and
 * stop zombie generation, and damage text preparation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public interface IBattleController
    {
        Transform PoolBin { get; set; }
        Transform battleRoot { get; set; }
        Transform FortressGroundGate { get; set; }
        Transform FortressRivivalGate { get; set; }
        WaveConfig WaveData { get; set; }

        /// <summary>
        /// Both lists have setters, so a holder can replace a whole list as well as change the list
        /// it already has.
        /// </summary>
        List<BaseZombieEntity> ZombieCollection { get; set; }
        List<BaseWeaponEntity> WeaponCollection { get; set; }

        double BattleGasReward { get; set; }
        int BattleHealth { get; set; }
        int BattleTime { get; set; }

        int TotalKilledZombie { get; set; }
        int TotalZombieGenerated { get; set; }
        int CurrentWaveNumber { get; set; }

        void GeneralInitial();
        void InitialWeapon();
        void InitialZombie();
        void InitialSkill();

        void AutoGenerateZombie();
        void StopAutoGenerateZombie();

        void PrepairDamageText();
    }
}
