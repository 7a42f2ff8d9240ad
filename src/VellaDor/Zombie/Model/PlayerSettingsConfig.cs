/*
 * Holds the player's music, sound-effect and notification toggles, and a new instance starts with
 * all three switched on.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;



namespace VellaDor.Zombie.Model {
	[Serializable]
	public class PlayerSettingsConfig {
		public bool isMusic;
		public bool isSoundFX;
		public bool isNotification;

		public PlayerSettingsConfig () {
            isMusic = true;
            isSoundFX = true;
            isNotification = true;
        }
	}
}
