namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The bonuses one room earns on reaching each level.
	/// </summary>
	[Serializable]
	public class RoomAchievements : ScriptableObject {
	    public RoomAchievementsRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new RoomAchievementsRawData[0];
			}
		}
	}
}
