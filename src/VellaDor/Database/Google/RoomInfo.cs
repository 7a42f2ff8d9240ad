namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The rooms of the building, in building order.
	/// </summary>
	[Serializable]
	public class RoomInfo : ScriptableObject {
	    public RoomInfoRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new RoomInfoRawData[0];
			}
		}
	}
}
