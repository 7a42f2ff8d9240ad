/*
 * Holds one league's end-of-season diamond amounts in private fields that Unity serializes, each
 * behind a property that reads and writes it without checks. A row names its league and its
 * season, then gives one int amount for each of seven rank bands named in the field names. This
 * class only stores the amounts. It does not map a final rank to a band, so that lookup depends on
 * the names.
 */
namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// One league's end-of-season diamonds for each rank band.
	/// </summary>
	[Serializable]
	public class SeasonBattleRewardRawData {
	    /// <summary>
	    /// The row is keyed by leagueid and seasonid together, and nothing here stops two rows from
	    /// having the same pair.
	    /// </summary>
	    [SerializeField] private int leagueid;

	    public int Leagueid {
	        get { return leagueid; }
	        set { leagueid = value; }
	    }

	    [SerializeField] private int seasonid;

	    public int Seasonid {
	        get { return seasonid; }
	        set { seasonid = value; }
	    }

	    /// <summary>
	    /// Each band amount is an int, so it holds at most 2,147,483,647 diamonds, and negative
	    /// values are not rejected.
	    /// </summary>
	    [SerializeField] private int endofseasonrewards1to10amount;

	    public int Endofseasonrewards1to10amount {
	        get { return endofseasonrewards1to10amount; }
	        set { endofseasonrewards1to10amount = value; }
	    }

	    [SerializeField] private int endofseasonrewards10to50amount;

	    public int Endofseasonrewards10to50amount {
	        get { return endofseasonrewards10to50amount; }
	        set { endofseasonrewards10to50amount = value; }
	    }

	    [SerializeField] private int endofseasonrewards51to100amount;

	    public int Endofseasonrewards51to100amount {
	        get { return endofseasonrewards51to100amount; }
	        set { endofseasonrewards51to100amount = value; }
	    }

	    [SerializeField] private int endofseasonrewards101to500amount;

	    public int Endofseasonrewards101to500amount {
	        get { return endofseasonrewards101to500amount; }
	        set { endofseasonrewards101to500amount = value; }
	    }

	    [SerializeField] private int endofseasonrewards501to2000amount;

	    public int Endofseasonrewards501to2000amount {
	        get { return endofseasonrewards501to2000amount; }
	        set { endofseasonrewards501to2000amount = value; }
	    }

	    [SerializeField] private int endofseasonrewards2001to10000amount;

	    public int Endofseasonrewards2001to10000amount {
	        get { return endofseasonrewards2001to10000amount; }
	        set { endofseasonrewards2001to10000amount = value; }
	    }

	    /// <summary>
	    /// Unlike the other band fields, this name gives only one bound, 10001, and the field
	    /// stores the amount as given.
	    /// </summary>
	    [SerializeField] private int endofseasonrewards10001amount;

	    public int Endofseasonrewards10001amount {
	        get { return endofseasonrewards10001amount; }
	        set { endofseasonrewards10001amount = value; }
	    }

	}
}
