/*
 * Byte enum of platforms: Android 0, IOS 1.
 */
namespace VellaDor.Zombie.Service
{
	public enum PlatformSupport : byte
	{
		Android = 0,
		IOS
	}
}
