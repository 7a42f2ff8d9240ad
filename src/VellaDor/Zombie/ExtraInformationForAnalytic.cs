using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// How many times each kind of item was bought, kept for analytics.
	/// </summary>
	[Serializable]
	public class ExtraInformationForAnalytic
	{
		public int LuckyWheelBought;
		public int YoloBought;
		public int CoffeeBought;
		public int AlmightyFingerBought;
		public int CarUpgradeBought;
		public int BlueprintsBought;
		public int UniqueBlueprintBought;
		public int Move4hoursBought;
		public int Move24hoursBought;
		public int CollectWithoutRestartingBought;
		public int PermanentProfitx3Bought;
		public int Move7daysBought;
	}
}
