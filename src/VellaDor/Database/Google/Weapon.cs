namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The weapons a room can equip.
	/// </summary>
	[Serializable]
	public class Weapon : ScriptableObject {
	    public WeaponRawData[] dataArray;

		[HideInInspector]
		[SerializeField] public string SheetName = string.Empty;

		[HideInInspector]
		[SerializeField] public string WorksheetName = string.Empty;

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
