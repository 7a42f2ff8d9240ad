using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A zombie reached the fortress gate.
    /// </summary>
    public class ZombieReachedTargetSignal : Signal { }
}
