using System;
using System.Collections.Generic;

namespace VellaDor.Service
{
	/// <summary>
	/// The IAPConfig resource: every product the store sells.
	/// </summary>
	[Serializable]
	public class IAPConfiguration
	{
		public List<IAPProduct> products;
	}
}
