/*
 * One row of battle settings: a single float, the critical rate factor, kept in a Unity-serialized
 * field behind a plain get and set property.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The battle settings.
	/// </summary>
	[Serializable]
	public class GlobalConfigRawData {
	    [SerializeField] private float criticalratefactor;

	    public float Criticalratefactor {
	        get { return criticalratefactor; }
	        set { criticalratefactor = value; }
	    }

	}
}
