/*
 * Holds the injected battle room view and, once registered, makes itself reachable through the
 * service locator.
 */
using strange.extensions.mediation.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Battle.UIView;

namespace VellaDor.Zombie.Battle.UIMediator
{
    public class HUDBattleRoomMediator : Mediator
    {
        [Inject]
        public HUDBattleRoomView view { get; set; }

        public override void OnRegister()
        {
            ServiceLocator.Set<HUDBattleRoomMediator>(this);
        }
    }
}
