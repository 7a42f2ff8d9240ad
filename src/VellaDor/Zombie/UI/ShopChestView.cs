using System;
using System.Collections.Generic;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The chest tab: one tile per chest kind, each named after its item's Description.
	/// </summary>
	[Serializable]
	public class ShopChestView
	{
		public List<UIItemElementView> chestCollectionView;
	}
}
