namespace VellaDor.Database.Google {
	using System;
	using UnityEngine;

	/// <summary>
	/// The battle zombies.
	/// </summary>
	[Serializable]
	public class Zombie : ScriptableObject {
	    public ZombieRawData[] dataArray;

		/// <summary>
		/// A missing array is replaced with an empty one, so callers can loop without a null check.
		/// </summary>
		private void OnEnable() {
			if (this.dataArray == null) {
				this.dataArray = new ZombieRawData[0];
			}
		}
	}
}
