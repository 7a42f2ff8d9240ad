/*
 * Carries the zombie that died to its listeners, such as the battle bridge.
 */
using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Battle
{
    public class ZombieDieSignal : Signal<BaseZombieEntity> { }
}
