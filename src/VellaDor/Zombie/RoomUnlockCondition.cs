using System;
using VellaDor.Big;

namespace VellaDor.Zombie
{
	/// <summary>
	/// What unlocking a room costs: gas, and for blueprint rooms the number of parts.
	/// </summary>
	[Serializable]
	public class RoomUnlockCondition
	{
		public double Price;
		/// <summary>
		/// Price as a BigDouble; set from Price after loading.
		/// </summary>
		public BigDouble BigPrice;
		public int BlueprintNumber;
	}
}
