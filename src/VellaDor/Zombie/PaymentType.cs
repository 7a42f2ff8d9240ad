/*
 * Byte enum of payment kinds: Gas 0, Survivor 1, Diamond 2, Ads 3.
 */
namespace VellaDor.Zombie
{
	public enum PaymentType : byte
	{
		Gas = 0,
		Survivor,
		Diamond,
		Ads
	}
}
