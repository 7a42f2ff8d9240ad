/*
 * Sweeps an acid-rain strip across the battlefield. After spawning at a fixed start it waits 0.8
 * seconds, then moves toward a fixed end at 12 units per second. Every 0.15 seconds it damages
 * each zombie whose x is near its own, rolling a critical separately for each hit against the
 * weapon's critical rate. ReachedTarget does nothing, so all damage happens during flight.
 */
using UnityEngine;
using System.Collections.Generic;
using VellaDor.Tools.FSMUtils;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class AcidRainMainProjectile : BaseProjectile
    {
        Vector3 direction = Vector3.zero;

        float delayToFly = 0f;

        IBattleController battleController;
        List<BaseZombieEntity> ListAffectedZombie;
        float delayToDealDamge = 0f;
        bool startPlayingSoundFX;
        public override void Spawn()
        {
            delayToFly = 0f;

            transform.position = new Vector3(-17f, 20, -2);

            targetPosition = new Vector3(40, 20, -2);
            direction = (targetPosition - transform.position).normalized;
            battleController = ServiceLocator.Get<IBattleController>();
            ListAffectedZombie = new List<BaseZombieEntity>();

            ServiceLocator.Get<ISoundEngine>().PlaySFX("SFX_acid_rain_explosing", false, 1f);
            // Reset so the drop sound plays once per spawn, on the first damage tick.
            startPlayingSoundFX = false;
        }

        public override void Fly(float deltaTime)
        {
            delayToFly += deltaTime;
            // Until 0.8 seconds have built up, the projectile stays still and deals no damage.
            if (delayToFly >= 0.8f)
            {
                this.transform.position += (direction) * 12f * deltaTime;

                delayToDealDamge += deltaTime;
                if (delayToDealDamge > 0.15f)
                {
                    if (!startPlayingSoundFX)
                    {
                        ServiceLocator.Get<ISoundEngine>().PlaySFX("SFX_acid_rain_drop", false, 1f);
                        startPlayingSoundFX = true;
                    }
                    for (int i = 0;i<this.battleController.ZombieCollection.Count;i++)
                    {
                        // The hit window is 7 units wide and centred on the projectile, with
                        // strict bounds: at x = 10 only zombies strictly between 6.5 and 13.5 are
                        // hit.
                        if(battleController.ZombieCollection[i].transform.position.x < transform.position.x + 3.5f 
                            && battleController.ZombieCollection[i].transform.position.x > transform.position.x - 3.5f)
                        {
                            float ratio = UnityEngine.Random.value;
                            if (ratio < this.weapon.Properties.CriticalRate)
                            {
                                battleController.ZombieCollection[i].TakeDamage(weapon, this.damage * BattleConstant.CRITICAL_DAMAGE_FACTOR, true);
                            }
                            else
                            {
                                battleController.ZombieCollection[i].TakeDamage(weapon, this.damage, false);
                            }
                        }
                    }
                    // Reset to zero rather than reduced by 0.15, so leftover time is dropped and
                    // ticks can land a little more than 0.15 seconds apart.
                    delayToDealDamge = 0f;
                }
            }
        }

        public override void ReachedTarget()
        {
            
        }
    }
}
