/*
 * Mediator of one ranking-tier row; the view fills itself through InitLeague or Init.
 */
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
    public class UIRankTierItemElementMediator : Mediator
    {
        [Inject]
        public UIRankTierItemElementView view { get; set; }
    }
}
