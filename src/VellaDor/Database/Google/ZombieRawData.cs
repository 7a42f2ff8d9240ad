namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One battle zombie: its code name (its first letter, a to p, gives its ZombieCodeName) and the gas it pays when killed.
	/// </summary>
	[Serializable]
	public class ZombieRawData {
	    [SerializeField] private string codename;

	    public string Codename {
	        get { return codename; }
	        set { codename = value; }
	    }

	    [SerializeField] private float gasreward;

	    public float Gasreward {
	        get { return gasreward; }
	        set { gasreward = value; }
	    }

	}
}
