/*
 * Holds one wave's reward in private fields that Unity serializes, each behind a property that
 * reads and writes it without checks. A row can give several chest kinds, diamonds and one card at
 * once. A zero count gives none of that item.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One season wave's reward: chests, diamonds and a number of one named card.
	/// </summary>
	[Serializable]
	public class DirectWaveRewardsRawData {
	    /// <summary>
	    /// Nothing here stops two rows from naming the same wave.
	    /// </summary>
	    [SerializeField] private int wave;

	    public int Wave {
	        get { return wave; }
	        set { wave = value; }
	    }

	    [SerializeField] private int commonchest;

	    public int Commonchest {
	        get { return commonchest; }
	        set { commonchest = value; }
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

	    [SerializeField] private int diamonds;

	    public int Diamonds {
	        get { return diamonds; }
	        set { diamonds = value; }
	    }

	    /// <summary>
	    /// This count goes with the card named by Specificcardid. They are separate fields, and
	    /// nothing here checks that an id is set when the count is above zero.
	    /// </summary>
	    [SerializeField] private int specificcardammount;

	    public int Specificcardammount {
	        get { return specificcardammount; }
	        set { specificcardammount = value; }
	    }

	    [SerializeField] private string specificcardid;

	    public string Specificcardid {
	        get { return specificcardid; }
	        set { specificcardid = value; }
	    }

	}
}
