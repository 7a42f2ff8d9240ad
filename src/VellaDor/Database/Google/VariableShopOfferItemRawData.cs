/*
 * Holds one shop offer row in private fields that Unity serializes. Each property's getter and
 * setter pass the value straight through, so ranges, signs and nulls are whatever the data holds.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One sale offer: its pack kind, how it is paid (Pricecost diamonds, or the store product Storepackid), how many times a slot may sell it, and what it grants.
	/// </summary>
	[Serializable]
	public class VariableShopOfferItemRawData {
	    [SerializeField] private TypeOfPack typeofpack;

	    public TypeOfPack TYPEOFPACK {
	        get { return typeofpack; }
	        set { typeofpack = value; }
	    }

	    [SerializeField] private PriceType pricetype;

	    public PriceType PRICETYPE {
	        get { return pricetype; }
	        set { pricetype = value; }
	    }

	    [SerializeField] private float pricecost;

	    public float Pricecost {
	        get { return pricecost; }
	        set { pricecost = value; }
	    }

	    /// <summary>
	    /// Zero or negative values are stored unchecked; any limit is applied by the code that
	    /// reads this count.
	    /// </summary>
	    [SerializeField] private int avaiablebuytime;

	    public int Avaiablebuytime {
	        get { return avaiablebuytime; }
	        set { avaiablebuytime = value; }
	    }

	    /// <summary>
	    /// The setter stores the string it receives as is, including null.
	    /// </summary>
	    [SerializeField] private string storepackid;

	    public string Storepackid {
	        get { return storepackid; }
	        set { storepackid = value; }
	    }

	    /// <summary>
	    /// Commondchest through Legendarycards are eight separate int fields, so one row can carry
	    /// counts for several kinds of reward at once.
	    /// </summary>
	    [SerializeField] private int commondchest;

	    public int Commondchest {
	        get { return commondchest; }
	        set { commondchest = value; }
	    }

	    [SerializeField] private int rarechest;

	    public int Rarechest {
	        get { return rarechest; }
	        set { rarechest = value; }
	    }

	    [SerializeField] private int legendarychest;

	    public int Legendarychest {
	        get { return legendarychest; }
	        set { legendarychest = value; }
	    }

	    [SerializeField] private int diamond;

	    public int Diamond {
	        get { return diamond; }
	        set { diamond = value; }
	    }

	    [SerializeField] private int blueprints;

	    public int Blueprints {
	        get { return blueprints; }
	        set { blueprints = value; }
	    }

	    [SerializeField] private int commoncards;

	    public int Commoncards {
	        get { return commoncards; }
	        set { commoncards = value; }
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
	    /// Saleoffpercentage is an int, so a fractional percentage cannot be stored, and nothing
	    /// here limits it to 0 to 100.
	    /// </summary>
	    [SerializeField] private int saleoffpercentage;

	    public int Saleoffpercentage {
	        get { return saleoffpercentage; }
	        set { saleoffpercentage = value; }
	    }

	    [SerializeField] private string description;

	    public string Description {
	        get { return description; }
	        set { description = value; }
	    }

	}
}
