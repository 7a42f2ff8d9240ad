/*
 * Makes itself reachable through the service locator. Each time a locked skill button is tapped,
 * it plays the view's locked-skill effect.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Battle.UIView;

namespace VellaDor.Zombie.Battle.UIMediator
{
    public class HUDActiveAbilityMediator : Mediator
    {
        [Inject]
        public HUDActiveAbilityView view { get; set; }

        [Inject]
        public LockedSkillClickSignal lockedSkillClickSignal { get; set; }

        public override void OnRegister()
        {
            ServiceLocator.Set<HUDActiveAbilityMediator>(this);
            lockedSkillClickSignal.AddListener(() => view.lockedSkillEffect.ShowFX());
        }
    }
}
