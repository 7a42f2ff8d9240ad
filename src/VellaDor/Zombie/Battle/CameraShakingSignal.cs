using strange.extensions.signal.impl;

namespace VellaDor.Zombie.Battle
{
    /// <summary>
    /// Carries the number of the camera shake clip to play.
    /// </summary>
    public class CameraShakingSignal : Signal<int> { }
}
