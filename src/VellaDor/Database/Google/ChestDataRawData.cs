/*
 * Holds one chest kind's tuning as private fields that Unity serializes through SerializeField.
 * Each field sits behind a property whose getter and setter read and write it directly, with no
 * checks, so any value from the sheet or from code is kept as given. Unity saves and loads the
 * fields by their names, not the properties, so renaming a field loses the values already stored
 * under the old name. CHESTTYPE links the row to a ChestType value.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One chest kind: the percent chances of each diamond amount (Diamonds1..5), the blueprint range and its odds, the number of items and rare or legendary cards, the odds for the last card, and the card-type limits.
	/// </summary>
	[Serializable]
	public class ChestDataRawData {
	    /// <summary>
	    /// Unity stores this enum field as its number, so the row's kind depends on the order of
	    /// ChestType.
	    /// </summary>
	    [SerializeField] private ChestType chesttype;

	    public ChestType CHESTTYPE {
	        get { return chesttype; }
	        set { chesttype = value; }
	    }

	    /// <summary>
	    /// The five diamond chances are separate floats, not an array, and nothing here makes them
	    /// add up to 100.
	    /// </summary>
	    [SerializeField] private float diamonds1;

	    public float Diamonds1 {
	        get { return diamonds1; }
	        set { diamonds1 = value; }
	    }

	    [SerializeField] private float diamonds2;

	    public float Diamonds2 {
	        get { return diamonds2; }
	        set { diamonds2 = value; }
	    }

	    [SerializeField] private float diamonds3;

	    public float Diamonds3 {
	        get { return diamonds3; }
	        set { diamonds3 = value; }
	    }

	    [SerializeField] private float diamonds4;

	    public float Diamonds4 {
	        get { return diamonds4; }
	        set { diamonds4 = value; }
	    }

	    [SerializeField] private float diamonds5;

	    public float Diamonds5 {
	        get { return diamonds5; }
	        set { diamonds5 = value; }
	    }

	    /// <summary>
	    /// The setters take any int, and nothing here checks that Minblueprint is at most
	    /// Maxblueprint.
	    /// </summary>
	    [SerializeField] private int minblueprint;

	    public int Minblueprint {
	        get { return minblueprint; }
	        set { minblueprint = value; }
	    }

	    [SerializeField] private int maxblueprint;

	    public int Maxblueprint {
	        get { return maxblueprint; }
	        set { maxblueprint = value; }
	    }

	    [SerializeField] private float[] blueprintprobability;

	    /// <summary>
	    /// The getter hands back the stored array itself, so changing its elements changes this
	    /// row's data for every holder of the row.
	    /// </summary>
	    public float[] Blueprintprobability {
	        get { return blueprintprobability; }
	        set { blueprintprobability = value; }
	    }

	    [SerializeField] private int oneuniqueblueprint;

	    public int Oneuniqueblueprint {
	        get { return oneuniqueblueprint; }
	        set { oneuniqueblueprint = value; }
	    }

	    [SerializeField] private int totalitem;

	    public int Totalitem {
	        get { return totalitem; }
	        set { totalitem = value; }
	    }

	    [SerializeField] private int rarecards;

	    public int Rarecards {
	        get { return rarecards; }
	        set { rarecards = value; }
	    }

	    [SerializeField] private int legendarycards;

	    public int Legendarycards {
	        get { return legendarycards; }
	        set { legendarycards = value; }
	    }

	    /// <summary>
	    /// Only common and rare shares are stored for the last card; this row has no legendary
	    /// share field.
	    /// </summary>
	    [SerializeField] private float commoninlastcard;

	    public float Commoninlastcard {
	        get { return commoninlastcard; }
	        set { commoninlastcard = value; }
	    }

	    [SerializeField] private float rareinlastcard;

	    public float Rareinlastcard {
	        get { return rareinlastcard; }
	        set { rareinlastcard = value; }
	    }

	    /// <summary>
	    /// The card-type limits are plain ints stored as given; none is checked against another or
	    /// against Totalitem.
	    /// </summary>
	    [SerializeField] private int mincardtype;

	    public int Mincardtype {
	        get { return mincardtype; }
	        set { mincardtype = value; }
	    }

	    [SerializeField] private int maxcardtype;

	    public int Maxcardtype {
	        get { return maxcardtype; }
	        set { maxcardtype = value; }
	    }

	    [SerializeField] private int maxlegendarytype;

	    public int Maxlegendarytype {
	        get { return maxlegendarytype; }
	        set { maxlegendarytype = value; }
	    }

	    [SerializeField] private int maxraretype;

	    public int Maxraretype {
	        get { return maxraretype; }
	        set { maxraretype = value; }
	    }

	}
}
