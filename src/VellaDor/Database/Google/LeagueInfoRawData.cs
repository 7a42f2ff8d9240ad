/*
 * Holds one league's name in a Unity-serialized field; the row has no id field of its own.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One league's name.
	/// </summary>
	[Serializable]
	public class LeagueInfoRawData {
	    [SerializeField] private string name;

	    public string Name {
	        get { return name; }
	        set { name = value; }
	    }

	}
}
