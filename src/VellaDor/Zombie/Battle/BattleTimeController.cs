/*
 * Holds the battle speed, where zero means stopped, and raises OnBattleSpeedChanged when the speed
 * changes. After construction, PostInit registers the instance with the service locator as
 * IBattleTimeController.
 */
namespace VellaDor.Zombie.Battle
{
    using UnityEngine;
    using VellaDor.Utils;

    public class BattleTimeController : IBattleTimeController
    {
        public delegate void BattleSpeedChanged(float speed);

        public event BattleSpeedChanged OnBattleSpeedChanged;

        float _battleSpeed;
        public bool IsStopped
        {
            get
            {
                return _battleSpeed == 0;
            }
        }
        public float BattleSpeed
        {
            get
            {
                return _battleSpeed;
            }
            set
            {
                // Listeners receive the new value before the field is updated, so reading
                // BattleSpeed inside a handler still gives the old speed. Setting the same value
                // raises nothing.
                if (_battleSpeed != value)
                {
                    if (OnBattleSpeedChanged != null)
                    {
                        OnBattleSpeedChanged(value);
                    }
                }
                _battleSpeed = value;
            }
        }

        [PostConstruct]
        public void PostInit()
        {
            ServiceLocator.Set<IBattleTimeController>(this);
        }
    }
}
