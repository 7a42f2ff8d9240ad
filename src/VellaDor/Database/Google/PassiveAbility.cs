namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The passive abilities a room can equip.
	/// </summary>
	[Serializable]
	public class PassiveAbility : ScriptableObject {
	    public PassiveAbilityRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new PassiveAbilityRawData[0];
			}
		}
	}
}
