/*
 * Holds one passive ability's row in private fields that Unity serializes, each behind a property
 * that reads and writes the field without checks. Text for display sits beside the unlock value,
 * the rarity and the bonus kind. The numbers come as two pairs, each a starting bonus and an
 * upgrade step. The class does no arithmetic with them, so any per-level value must be worked out
 * by its users.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One passive ability: what it raises in battle, its bonuses at level 1 and what each level adds.
	/// </summary>
	[Serializable]
	public class PassiveAbilityRawData {
	    [SerializeField] private string name;

	    public string Name {
	        get { return name; }
	        set { name = value; }
	    }

	    [SerializeField] private string displayname;

	    public string Displayname {
	        get { return displayname; }
	        set { displayname = value; }
	    }

	    [SerializeField] private string description;

	    public string Description {
	        get { return description; }
	        set { description = value; }
	    }

	    [SerializeField] private int unlockat;

	    public int Unlockat {
	        get { return unlockat; }
	        set { unlockat = value; }
	    }

	    /// <summary>
	    /// RarityType's upper-case names equal the same numbers, so a row set to COMMON stores and
	    /// reads back the same value as Common.
	    /// </summary>
	    [SerializeField] private RarityType raritytype;

	    public RarityType RARITYTYPE {
	        get { return raritytype; }
	        set { raritytype = value; }
	    }

	    [SerializeField] private PassiveBonusType passivebonustype;

	    public PassiveBonusType PASSIVEBONUSTYPE {
	        get { return passivebonustype; }
	        set { passivebonustype = value; }
	    }

	    [SerializeField] private float firstbonus;

	    public float Firstbonus {
	        get { return firstbonus; }
	        set { firstbonus = value; }
	    }

	    [SerializeField] private float firstupgradebonus;

	    public float Firstupgradebonus {
	        get { return firstupgradebonus; }
	        set { firstupgradebonus = value; }
	    }

	    /// <summary>
	    /// This second pair matches the first. The getters return both numbers as stored, with no
	    /// scaling by level.
	    /// </summary>
	    [SerializeField] private float secondbonus;

	    public float Secondbonus {
	        get { return secondbonus; }
	        set { secondbonus = value; }
	    }

	    [SerializeField] private float secondupgradebonus;

	    public float Secondupgradebonus {
	        get { return secondupgradebonus; }
	        set { secondupgradebonus = value; }
	    }

	}
}
