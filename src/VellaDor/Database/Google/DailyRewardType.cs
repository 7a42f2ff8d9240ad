/*
 * Saved rows hold these numbers (Diamond 0, chests 1–3), so keep this order.
 */
namespace VellaDor.Database.Google
{
	public enum DailyRewardType
	{
		Diamond = 0,
		CommonChest,
		RareChest,
		LegendaryChest
	}
}
