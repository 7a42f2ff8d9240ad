using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// A room's fixed settings, copied from its RoomInfo sheet row.
	/// </summary>
	[Serializable]
	public class RoomInfo
	{
		public int ID;
		public string DisplayName;
		public int BaseLoadingTime;
		public double BaseSellingPrice;
		public double UpgradeStartingPrice;
		public float PriceUpgradeIncreasingPerLevel;
		/// <summary>
		/// A PaymentType value.
		/// </summary>
		public byte BaseUpgradePaymentType;
		public float WeaponDamageMultiplier;
	}
}
