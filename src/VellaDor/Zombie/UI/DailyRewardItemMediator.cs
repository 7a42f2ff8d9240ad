/*
 * Mediator bound to a daily reward item view; it does nothing on registration.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class DailyRewardItemMediator : EventMediator
    {
        [Inject] public DailyRewardItemView view { get; set; }

        public override void OnRegister(){

        }
    }
}
