/*
 * A strange signal that carries a single int payload.
 */
using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Controller {
    public class PassingTimeSignal : Signal<int> { }
}
