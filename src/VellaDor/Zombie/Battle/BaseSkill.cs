using System.Collections;
using UnityEngine;
using VellaDor.Database.Google;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// An active skill behind a HUD button. A tap on an unlocked, ready skill fires ActiveSkill and
    /// starts the cooldown, counted in battle time; a locked skill only reports the tap.
    /// Strength, active time and cooldown grow by the upgrade values for each level above 1.
    /// </summary>
    public abstract class BaseSkill : MonoBehaviour, ISkill
    {
        public ActiveAbilityRawData config;
        public SkillUIHUD hud;
        public bool isLocked;
        public int level;
        public float ability;
        public float activeTime;
        public float cooldown;
        public bool IsReady { get; private set; }

        public virtual void Initial(ActiveAbilityRawData config, SkillUIHUD hud, bool isLocked, int level, float factor)
        {
            this.config = config;
            this.hud = hud;
            this.isLocked = isLocked;
            this.level = level;
            int upgrades = Mathf.Max(level - 1, 0);
            ability = (config.Baseability + config.Upgradeability * upgrades) * factor;
            activeTime = config.Activetime + config.Upradeactivetime * upgrades;
            cooldown = config.Cooldown - config.Upradecooldown * upgrades;
            IsReady = true;
            hud.button.OnClick += OnClick;
        }

        void OnClick()
        {
            if (isLocked)
            {
                ServiceLocator.Get<BattleSignalManager>().lockedSkillClickSignal.Dispatch();
                return;
            }
            if (!IsReady)
                return;

            ActiveSkill();
            ServiceLocator.Get<IBattleRoutineRunner>().StartCoroutine(CooldownRoutine());
        }

        IEnumerator CooldownRoutine()
        {
            IsReady = false;
            var runner = ServiceLocator.Get<IBattleRoutineRunner>();
            for (int left = Mathf.CeilToInt(cooldown); left > 0; left--)
            {
                if (hud.cooldownText != null)
                    hud.cooldownText.text = left.ToString();
                yield return runner.TimeScaleIndependentWaitForSeconds(1f);
            }
            if (hud.cooldownText != null)
                hud.cooldownText.text = string.Empty;
            IsReady = true;
        }

        public abstract void ActiveSkill();
    }
}
