using System;

namespace VellaDor.Service
{
	/// <summary>
	/// The icon sprite and the localization key of the description of one diamond pack.
	/// </summary>
	[Serializable]
	public class IAPItemUnitInformation
	{
		public string productID;
		public string icon;
		public string description;
	}
}
