/*
 * Holds one season wave row in private fields that Unity serializes through SerializeField, each
 * read and written by a property that passes the value straight through with no checks.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One season wave: the zombies of its three sub-waves, its strength factor and the chest it gives.
	/// </summary>
	[Serializable]
	public class SeasonBattleWaveRawData {
	    [SerializeField] private int battdewave;

	    public int Battdewave {
	        get { return battdewave; }
	        set { battdewave = value; }
	    }

	    /// <summary>
	    /// The sub-wave arrays are kept by reference: each setter stores the array it receives, so
	    /// later changes to that array show through the getter.
	    /// </summary>
	    [SerializeField] private string[] subwave1;

	    public string[] Subwave1 {
	        get { return subwave1; }
	        set { subwave1 = value; }
	    }

	    [SerializeField] private string[] subwave2;

	    public string[] Subwave2 {
	        get { return subwave2; }
	        set { subwave2 = value; }
	    }

	    [SerializeField] private string[] subwave3;

	    public string[] Subwave3 {
	        get { return subwave3; }
	        set { subwave3 = value; }
	    }

	    [SerializeField] private float upgradefactor;

	    public float Upgradefactor {
	        get { return upgradefactor; }
	        set { upgradefactor = value; }
	    }

	    [SerializeField] private ChestType chesttype;

	    public ChestType CHESTTYPE {
	        get { return chesttype; }
	        set { chesttype = value; }
	    }

	}
}
