/*
 * Unity stores ChestType fields by number, so keep this order.
 */
namespace VellaDor.Database.Google
{
	public enum ChestType
	{
		Common = 0,
		Rare,
		Legendary
	}
}
