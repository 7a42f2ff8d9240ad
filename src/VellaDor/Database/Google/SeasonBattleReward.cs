namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The diamonds paid at the end of a season by league and final rank.
	/// </summary>
	[Serializable]
	public class SeasonBattleReward : ScriptableObject {
	    public SeasonBattleRewardRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new SeasonBattleRewardRawData[0];
			}
		}
	}
}
