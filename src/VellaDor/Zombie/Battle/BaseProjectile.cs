/*
 * Base for battle projectiles. A state machine moves each one through init, flying, reached-target
 * and stationary states, and subclasses supply the behaviour through Spawn, Fly, ReachedTarget and
 * CustomOnFlying. A caller starts a shot with InitialToFly, which stores the target, damage
 * numbers and weapon, runs setup and restarts the machine in its init state. OnUpdate then steps
 * the machine with each frame's delta time.
 */
using UnityEngine;
using VellaDor.StateKit;
using VellaDor.Utilities;
using FTS;
using VellaDor.Zombie.Battle.Debug;
using VellaDor.Tools.FSMUtils;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public abstract class BaseProjectile : TimeScaleIndependentUpdate
    {

        public MovementType movementType;
        public ProjectileState projectileState = ProjectileState.Stop;
        public float speed;
        public Vector3 spawnPosition;
        public Vector3 targetPosition;
        public float time;
        public double damage;
        public float criticalRate;
        public float areaDamageRange;
        public float timeAlive = 2;
        public bool IsExplosionWhenReachTheTarget = true;
        public BaseWeaponEntity weapon;
        public BaseZombieEntity target;
        public SKStateMachine<BaseProjectile> stateMachine;
        public bool IsAlraadyInit = false;

        public ICollider col; 
        public DrawCollider colliderDrawing;
        public GameObject explosionPrefab;
        public LifeTimeType lifeTimeType;
        public bool UsingCustomFlying = false;
        public bool IsAvailableSoundWhenReachedTarget;
        public bool IsAvailableSoundWhenFlying;

        public Transform battleRoot;

        public string flyingSFXName;
        public string impactSFXName;
        public bool explosionInGround = false;

        public virtual void SetupFSM()
        {
            // The init state goes to the constructor. The other three are added so ChangeState can
            // switch to them by type.
            stateMachine = new SKStateMachine<BaseProjectile>(this, new ProjectileInitState());
            stateMachine.AddState(new ProjectileFlyingState());
            stateMachine.AddState(new ReachedTargetState());
            stateMachine.AddState(new ProjectileStationaryState());
        }

        public virtual void InitialToFly(
              BaseZombieEntity target
            , float time
            , float speed
            , Vector3 spawnPosition
            , double damage
            , float criticalRate
            , float areaDamageRange
            , BaseWeaponEntity weapon)
        {
            // With a null target, target and targetPosition keep their earlier values. The
            // acid-rain projectiles set targetPosition themselves in Spawn.
            if (target != null)
            {
                // Aims at the target's collider pivot height above its position, which requires
                // the collider to be a RectangleCollider.
                this.targetPosition = target.transform.position + Vector3.up * ((RectangleCollider)target.col).pivot.y;
                this.target = target;
            }

            this.time = time;
            this.spawnPosition = spawnPosition;
            this.weapon = weapon;
            this.projectileState = ProjectileState.Flying;

            this.damage = damage;
            this.areaDamageRange = areaDamageRange;
            this.criticalRate = criticalRate;

            // Runs while IsAlraadyInit is false. It finds the battle root by tag, builds the state
            // machine and a circle collider of radius 1.4, and links that collider to any
            // DrawCollider on the object.
            if (!IsAlraadyInit)
            {
                this.battleRoot = GameObject.FindGameObjectWithTag("BattleRoot").transform;
                SetupFSM();
                col = new CircleCollider(1.4f);
                colliderDrawing = GetComponent<DrawCollider>();
                if (colliderDrawing != null)
                {
                    colliderDrawing.col = col;
                }
            }

            // Restarting in the init state on every call lets the same object begin a new shot.
            stateMachine.ChangeState<ProjectileInitState>();
        }


        public virtual void InitialToFly(
              BaseZombieEntity target
            , float time
            , float speed
            , BaseWeaponEntity weapon)
        {
            // Shorthand that takes the spawn position, damage, critical rate and area range from
            // the weapon.
            InitialToFly(target, time, speed, weapon.transform.position, weapon.Properties.Damage, weapon.Properties.CriticalRate, weapon.Properties.AreaDamageRange, weapon);

        }

        public abstract void Spawn();
        public abstract void Fly(float deltaTime);
        public abstract void ReachedTarget();

        public virtual void CustomOnFlying()
        {

        }

        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // The machine is null until InitialToFly has built it, so earlier updates only run the
            // base update.
            if (this.stateMachine != null)
            {
                this.stateMachine.Update(deltaTime);
            }
        }
    }
}
