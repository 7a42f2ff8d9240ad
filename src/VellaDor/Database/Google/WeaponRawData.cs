namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One weapon: its name, the room count that unlocks it, its rarity, and its range and area of damage in battle.
	/// </summary>
	[Serializable]
	public class WeaponRawData {
	    [SerializeField] private string name;

	    public string Name {
	        get { return name; }
	        set { name = value; }
	    }

	    [SerializeField] private int unlockat;

	    public int Unlockat {
	        get { return unlockat; }
	        set { unlockat = value; }
	    }

	    [SerializeField] private RarityType raritytype;

	    public RarityType RARITYTYPE {
	        get { return raritytype; }
	        set { raritytype = value; }
	    }

	    [SerializeField] private float baseattackrange;

	    public float Baseattackrange {
	        get { return baseattackrange; }
	        set { baseattackrange = value; }
	    }

	    [SerializeField] private float baseareadamage;

	    public float Baseareadamage {
	        get { return baseareadamage; }
	        set { baseareadamage = value; }
	    }

	}
}
