using System;

namespace VellaDor.Service
{
	/// <summary>
	/// One store product of the IAPConfig resource: the diamonds it grants, its price before the
	/// store answers (the amount followed by one currency character, e.g. "1.99$"), and whether it
	/// is a sale-offer pack rather than a diamond pack of the shop.
	/// </summary>
	[Serializable]
	public class IAPProduct
	{
		public string productID;
		public int coin;
		public string defaultPrice;
		public bool saleoff;
	}
}
