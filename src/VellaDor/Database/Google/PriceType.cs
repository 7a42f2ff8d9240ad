namespace VellaDor.Database.Google
{
	/// <summary>
	/// How a sale-offer pack is paid: real money through the store, or diamonds.
	/// </summary>
	public enum PriceType
	{
		Cash = 0,
		Diamond
	}
}
