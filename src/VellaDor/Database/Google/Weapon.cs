namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The weapons a room can equip.
	/// </summary>
	[Serializable]
	public class Weapon : ScriptableObject {
	    public WeaponRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new WeaponRawData[0];
			}
		}
	}
}
