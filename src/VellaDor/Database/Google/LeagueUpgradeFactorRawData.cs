/*
 * Holds one float multiplier in a Unity-serialized field behind a plain get and set property. The
 * row has no league id, and nothing here bounds the value.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One league's zombie strength multiplier.
	/// </summary>
	[Serializable]
	public class LeagueUpgradeFactorRawData {
	    [SerializeField] private float leagueupgradefactormultiplier;

	    public float Leagueupgradefactormultiplier {
	        get { return leagueupgradefactormultiplier; }
	        set { leagueupgradefactormultiplier = value; }
	    }

	}
}
