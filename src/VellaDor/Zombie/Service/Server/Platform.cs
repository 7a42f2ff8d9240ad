/*
 * Byte enum: Android 0 and iOS 1, the same numbers as PlatformSupport.
 */
namespace VellaDor.Zombie.Service.Server
{
    public enum Platform : byte
    {
        Android = 0,
        
        iOS
    }
}
