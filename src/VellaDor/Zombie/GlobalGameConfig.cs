using System.Collections.Generic;
using VellaDor.Zombie.Model.BluePrint;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Game-wide settings from Data/GlobalGameConfig, with the blueprint settings beside it.
	/// </summary>
	public class GlobalGameConfig : IGlobalGameConfig
	{
		public VellaDor.Zombie.Model.BluePrint.BluePrintDropRate BluePrintDropRate { get; set; }
		public List<TapBonusConfig> TapBonusConfig { get; set; }
		public int RoomIDToUnlockMovingOn { get; set; }
		public float PerFacebookFriendProfit { get; set; }
		public BluePrintConfig BluePrint { get; set; }
	}
}
