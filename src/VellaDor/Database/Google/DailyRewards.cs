namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The daily rewards of a month, one row a day.
	/// </summary>
	[Serializable]
	public class DailyRewards : ScriptableObject {
	    public DailyRewardsRawData[] dataArray;

		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new DailyRewardsRawData[0];
			}
		}
	}
}
