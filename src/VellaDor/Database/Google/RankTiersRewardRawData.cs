/*
 * Holds only a tier number, in a Unity-serialized field behind a plain get and set property.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One rank tier.
	/// </summary>
	[Serializable]
	public class RankTiersRewardRawData {
	    [SerializeField] private int tier;

	    public int Tier {
	        get { return tier; }
	        set { tier = value; }
	    }

	}
}
