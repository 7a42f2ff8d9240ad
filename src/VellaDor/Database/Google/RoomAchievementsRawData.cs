/*
 * Holds one room achievement in private fields that Unity serializes, each behind a property that
 * reads and writes the field without checks. A level mark is paired with a bonus kind and a float
 * value, and there is display text for each.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One room level mark and the bonus it multiplies in.
	/// </summary>
	[Serializable]
	public class RoomAchievementsRawData {
	    /// <summary>
	    /// Rows are not sorted here, and nothing stops two rows from sharing a level.
	    /// </summary>
	    [SerializeField] private int level;

	    public int Level {
	        get { return level; }
	        set { level = value; }
	    }

	    [SerializeField] private string description;

	    public string Description {
	        get { return description; }
	        set { description = value; }
	    }

	    [SerializeField] private string displayname;

	    public string Displayname {
	        get { return displayname; }
	        set { displayname = value; }
	    }

	    /// <summary>
	    /// BonusType comes from VellaDor.Zombie.Model, a namespace this file does not import, so
	    /// its full name is written out.
	    /// </summary>
	    [SerializeField] private VellaDor.Zombie.Model.BonusType bonustype;

	    public VellaDor.Zombie.Model.BonusType BONUSTYPE {
	        get { return bonustype; }
	        set { bonustype = value; }
	    }

	    /// <summary>
	    /// Stored as a float, exactly as given; this class does not apply it to anything.
	    /// </summary>
	    [SerializeField] private float bonusvalue;

	    public float Bonusvalue {
	        get { return bonusvalue; }
	        set { bonusvalue = value; }
	    }

	}
}
