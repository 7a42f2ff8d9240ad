using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Carries true when the battle was won.
    /// </summary>
    public class BattleEndSignal : Signal<bool> { }
}
