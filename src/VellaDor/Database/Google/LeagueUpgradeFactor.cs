namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// How much tougher zombies are in each league, in league order.
	/// </summary>
	[Serializable]
	public class LeagueUpgradeFactor : ScriptableObject {
	    public LeagueUpgradeFactorRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new LeagueUpgradeFactorRawData[0];
			}
		}
	}
}
