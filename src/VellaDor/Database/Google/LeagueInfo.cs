namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The leagues, in league order (league id 1 is the first row).
	/// </summary>
	[Serializable]
	public class LeagueInfo : ScriptableObject {
	    public LeagueInfoRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new LeagueInfoRawData[0];
			}
		}
	}
}
