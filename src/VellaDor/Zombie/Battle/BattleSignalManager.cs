/*
 * Keeps the injected battle signals on one object and registers it in ServiceLocator after
 * injection, so code outside injection can fetch the manager and dispatch or listen to these
 * signals.
 */
using VellaDor.Utils;
using strange.extensions.signal.api;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
    public class BattleSignalManager
    {

        [Inject]
        public ZombieReachedTargetSignal ZombieReachedTargetSignal { get; set; }

        [Inject]
        public CameraShakingSignal cameraShakingSignal { get; set; }

        [Inject]
        public ZombieDieSignal zombieDieSignal { get; set; }

        [Inject]
        public LockedSkillClickSignal lockedSkillClickSignal { get; set; }

        [Inject]
        public BattleEndSignal battleEndSignal { get; set; }

        [PostConstruct]
        public void PostConstruct()
        {
            ServiceLocator.Set<BattleSignalManager>(this);
        }
    }
}
