/*
 * Callback type for a finished video, given the IAdService involved.
 */
namespace VellaDor.Zombie.Service
{
    public delegate void VideoFinished(IAdService adService);
}
