namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// What clearing a season wave pays at once; waves without a row pay nothing.
	/// </summary>
	[Serializable]
	public class DirectWaveRewards : ScriptableObject {
	    public DirectWaveRewardsRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new DirectWaveRewardsRawData[0];
			}
		}
	}
}
