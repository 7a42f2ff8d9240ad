namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// Battle settings that hold for every wave.
	/// </summary>
	[Serializable]
	public class GlobalConfig : ScriptableObject {
	    public GlobalConfigRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new GlobalConfigRawData[0];
			}
		}
	}
}
