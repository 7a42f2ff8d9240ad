/*
 * Mediator of one ranking row; the row view fills itself in Init.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class UIRankItemElementMediator : Mediator
    {
        [Inject]
        public UIRankItemElementView view { get; set; }
    }
}
