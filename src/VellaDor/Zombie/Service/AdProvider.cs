/*
 * Byte enum of five ad networks, from AdColony at 0 to AdMob at 4.
 */
namespace VellaDor.Zombie.Service
{
	public enum AdProvider : byte
	{
		AdColony,
        UnityAds,
        Chartboost,
        Vungle,
        AdMob
	}
}
