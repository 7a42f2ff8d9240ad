using System;
using System.Collections.Generic;
using VellaDor.Big;

namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// A shop item, read from Data/Item. RoomID lists the rooms the item applies to.
	/// </summary>
	[Serializable]
	public class ItemData
	{
		public int ID;
		public ItemType ItemType;
		public float ItemValue;
		public double Price;
		/// <summary>
		/// Price as a BigDouble; set from Price after loading.
		/// </summary>
		public BigDouble BigPrice;
		public PaymentType paymentType;
		public List<int> RoomID;
		public string Description;
		public string Icon;

		public ItemData ()
		{
			RoomID = new List<int> ();
		}
	}
}
