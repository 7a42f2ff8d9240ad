namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The rank tiers shown in the season ranking, one row a tier.
	/// </summary>
	[Serializable]
	public class RankTiersReward : ScriptableObject {
	    public RankTiersRewardRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new RankTiersRewardRawData[0];
			}
		}
	}
}
