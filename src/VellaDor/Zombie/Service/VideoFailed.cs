/*
 * Callback type for a failed video, given the IAdService involved.
 */
namespace VellaDor.Zombie.Service
{
    public delegate void VideoFailed(IAdService adService);
}
