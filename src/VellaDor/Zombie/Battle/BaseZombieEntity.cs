using UnityEngine;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A battle zombie. After Go it walks towards the fortress ground gate at currentSpeed in
    /// battle time. Damage shows as a HUD text and counts for the weapon that dealt it; at zero
    /// health it dies and leaves the battle's zombie collection. At the gate it stays and costs
    /// the fortress one battle health on arrival and one more every attackInterval.
    /// </summary>
    public class BaseZombieEntity : TimeScaleIndependentUpdate
    {
        public const string HUD_TEXT = "Battle/Utils/HUDText";

        /// <summary>
        /// Health and speed of a plain zombie at upgrade factor 1; a boss has BOSS_FACTOR times the
        /// health.
        /// </summary>
        public double baseHP = 20;
        public float baseSpeed = 5f;
        public const float BOSS_FACTOR = 5f;
        public float attackInterval = 1f;

        public ICollider col;
        public double HP;
        public double MaxHP;
        public float currentSpeed;
        public Vector3 movementDirection = Vector3.left;
        public bool IsAlive;
        public bool IsBoss;
        public ZombieCodeName codeName;

        bool isWalking;
        float attackTime;

        public void Setup(ZombieCodeName codeName, bool isBoss, float waveFactor, float leagueFactor)
        {
            var additional = ServiceLocator.Get<IBattleGlobalProperties>().additionalData;
            this.codeName = codeName;
            IsBoss = isBoss;
            MaxHP = baseHP * waveFactor * leagueFactor * additional.zombieHP * (isBoss ? BOSS_FACTOR : 1f);
            HP = MaxHP;
            currentSpeed = baseSpeed * additional.zombieSpeed;
            movementDirection = Vector3.left;
            col = new RectangleCollider { width = 4f, height = 8f, pivot = new Vector2(0, 4f) };
            IsAlive = true;
            isWalking = false;
            attackTime = 0;
        }

        public void Go()
        {
            isWalking = true;
        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (!IsAlive || !isWalking)
                return;

            var battleController = ServiceLocator.Get<IBattleController>();
            if (transform.position.x > battleController.FortressGroundGate.position.x)
            {
                transform.position += movementDirection * currentSpeed * deltaTime;
                attackTime = 0;
            }
            else if ((attackTime -= deltaTime) <= 0)
            {
                attackTime = attackInterval;
                HitGate(battleController);
            }
        }

        public void TakeDamage(BaseWeaponEntity weapon, double damage, bool isCritical)
        {
            if (!IsAlive)
                return;

            HP -= damage;
            if (weapon != null)
                weapon.TotalDamage += damage;

            var hudText = ObjectPool.Spawn(HUD_TEXT);
            if (hudText != null)
            {
                var fx = hudText.GetComponent<HUDTextFX>();
                if (fx != null)
                    fx.ShowFX(((long)damage).ToString(), transform.position + Vector3.up * 6f, Vector3.one * (isCritical ? 1.5f : 1f), 2f,
                        isCritical ? HUDTextFX.colorlist[0] : Color.white);
            }

            if (HP <= 0)
                Die();
        }

        void Die()
        {
            var battleController = ServiceLocator.Get<IBattleController>();
            Leave(battleController);
            battleController.TotalKilledZombie++;
            ServiceLocator.Get<BattleSignalManager>().zombieDieSignal.Dispatch(this);
        }

        void HitGate(IBattleController battleController)
        {
            battleController.BattleHealth--;
            ServiceLocator.Get<BattleSignalManager>().ZombieReachedTargetSignal.Dispatch();
        }

        void Leave(IBattleController battleController)
        {
            IsAlive = false;
            isWalking = false;
            battleController.ZombieCollection.Remove(this);
            gameObject.Recycle();
        }
    }
}
