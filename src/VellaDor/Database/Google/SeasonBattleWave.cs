namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The season battle waves, in wave order.
	/// </summary>
	[Serializable]
	public class SeasonBattleWave : ScriptableObject {
	    public SeasonBattleWaveRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new SeasonBattleWaveRawData[0];
			}
		}
	}
}
