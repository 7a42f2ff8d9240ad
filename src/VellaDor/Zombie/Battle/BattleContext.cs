using strange.extensions.context.impl;
using UnityEngine;
using VellaDor.Zombie.Battle.UIMediator;
using VellaDor.Zombie.Battle.UIView;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// The context of one battle. Its services are built at once, in this order, so the battle
    /// controller starts with the runner, time, properties, signals and camera in place; the
    /// controller finds the scene's battle objects by tag as it starts.
    /// </summary>
    public class BattleContext : MVCSContext
    {
        public BattleContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void mapBindings()
        {
            base.mapBindings();
            injectionBinder.Bind<ZombieReachedTargetSignal>().ToSingleton();
            injectionBinder.Bind<CameraShakingSignal>().ToSingleton();
            injectionBinder.Bind<ZombieDieSignal>().ToSingleton();
            injectionBinder.Bind<LockedSkillClickSignal>().ToSingleton();
            injectionBinder.Bind<BattleEndSignal>().ToSingleton();

            injectionBinder.Bind<IBattleRoutineRunner>().To<BattleRoutineRunner>().ToSingleton();
            injectionBinder.Bind<IBattleTimeController>().To<BattleTimeController>().ToSingleton();
            injectionBinder.Bind<IBattleGlobalProperties>().To<BattleGlobalProperties>().ToSingleton();
            injectionBinder.Bind<BattleSignalManager>().ToSingleton();
            injectionBinder.Bind<BattleCameraUIController>().ToSingleton();
            injectionBinder.Bind<IBattleController>().To<BattleController>().ToSingleton();

            mediationBinder.Bind<HUDBattleRoomView>().ToMediator<HUDBattleRoomMediator>();
            mediationBinder.Bind<HUDActiveAbilityView>().ToMediator<HUDActiveAbilityMediator>();
        }

        protected override void postBindings()
        {
            base.postBindings();
            injectionBinder.GetInstance<IBattleRoutineRunner>();
            injectionBinder.GetInstance<IBattleTimeController>();
            injectionBinder.GetInstance<IBattleGlobalProperties>();
            injectionBinder.GetInstance<BattleSignalManager>();
            injectionBinder.GetInstance<BattleCameraUIController>();
            injectionBinder.GetInstance<IBattleController>();
        }
    }
}
