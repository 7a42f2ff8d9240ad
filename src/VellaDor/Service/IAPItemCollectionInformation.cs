using System;
using System.Collections.Generic;

namespace VellaDor.Service
{
	/// <summary>
	/// How each diamond pack of the shop is shown.
	/// </summary>
	[Serializable]
	public class IAPItemCollectionInformation
	{
		public List<IAPItemUnitInformation> itemCollection;
	}
}
