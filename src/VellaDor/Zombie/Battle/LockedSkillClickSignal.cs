using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// A locked active skill button was tapped.
    /// </summary>
    public class LockedSkillClickSignal : Signal { }
}
