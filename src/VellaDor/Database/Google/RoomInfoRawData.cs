namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One room: its loading time and selling price at level 1, its first upgrade price and how the price grows per level, what pays for upgrades, and its weapon damage multiplier in battle.
	/// </summary>
	[Serializable]
	public class RoomInfoRawData {
	    [SerializeField] private int id;

	    public int ID {
	        get { return id; }
	        set { id = value; }
	    }

	    [SerializeField] private string displayname;

	    public string Displayname {
	        get { return displayname; }
	        set { displayname = value; }
	    }

	    [SerializeField] private int baseloadingtime;

	    public int Baseloadingtime {
	        get { return baseloadingtime; }
	        set { baseloadingtime = value; }
	    }

	    [SerializeField] private float basesellingprice;

	    public float Basesellingprice {
	        get { return basesellingprice; }
	        set { basesellingprice = value; }
	    }

	    [SerializeField] private float upgradestartingprice;

	    public float Upgradestartingprice {
	        get { return upgradestartingprice; }
	        set { upgradestartingprice = value; }
	    }

	    [SerializeField] private float priceupgradeincreasingperlevel;

	    public float Priceupgradeincreasingperlevel {
	        get { return priceupgradeincreasingperlevel; }
	        set { priceupgradeincreasingperlevel = value; }
	    }

	    [SerializeField] private VellaDor.Zombie.PaymentType paymenttype;

	    public VellaDor.Zombie.PaymentType PAYMENTTYPE {
	        get { return paymenttype; }
	        set { paymenttype = value; }
	    }

	    [SerializeField] private float weapondamagemultiplier;

	    public float Weapondamagemultiplier {
	        get { return weapondamagemultiplier; }
	        set { weapondamagemultiplier = value; }
	    }

	}
}
