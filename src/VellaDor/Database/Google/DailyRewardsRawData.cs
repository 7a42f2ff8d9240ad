/*
 * Holds one day's reward in Unity-serialized private fields behind plain get and set properties.
 * Day is a field of its own, so nothing ties it to the row's place in the array.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One day's reward: a kind and a quantity.
	/// </summary>
	[Serializable]
	public class DailyRewardsRawData {
	    [SerializeField] private int day;

	    public int Day {
	        get { return day; }
	        set { day = value; }
	    }

	    [SerializeField] private int quantity;

	    public int Quantity {
	        get { return quantity; }
	        set { quantity = value; }
	    }

	    [SerializeField] private DailyRewardType rewardtype;

	    public DailyRewardType REWARDTYPE {
	        get { return rewardtype; }
	        set { rewardtype = value; }
	    }
	}
}
