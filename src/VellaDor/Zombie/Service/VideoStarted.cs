/*
 * Callback type for a started video, given the IAdService involved.
 */
namespace VellaDor.Zombie.Service
{
    public delegate void VideoStarted(IAdService adService);
}
