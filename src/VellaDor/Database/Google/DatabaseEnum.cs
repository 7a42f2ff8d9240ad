using System.Collections.Generic;

namespace VellaDor.Database.Google
{
	/// <summary>
	/// Card frame sprite of each rarity; Normal is the frame of an empty slot.
	/// </summary>
	public static class DatabaseEnum
	{
		public static readonly Dictionary<RarityType, string> raritySprite = new Dictionary<RarityType, string>
		{
			{RarityType.Normal, "item_frame_normal"},
			{RarityType.Common, "item_frame_common"},
			{RarityType.Rare, "item_frame_rare"},
			{RarityType.Legendary, "item_frame_legendary"}
		};
	}
}
