/*
 * Callback type for a skipped video, given the IAdService involved.
 */
namespace VellaDor.Zombie.Service
{
    public delegate void VideoSkipped(IAdService adService);
}
