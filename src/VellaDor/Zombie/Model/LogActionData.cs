using System;
using UnityEngine;
using Newtonsoft.Json;
using VellaDor.Utils;



namespace VellaDor.Zombie.Model {
	/// <summary>
	/// Analytics record; building one reads the current player's spend, so a SignalManager with
	/// playerData must be reachable first.
	/// </summary>
	[System.Serializable]
	public class LogActionData {
		public string eventCatergory;
		public string eventType; //which button it be clicked - new game, load game, etc
		public string eventDescription;
		public string eventValue; //click or etc
		public long timestamp; //this is when event happened
		public string userID; // unique id for the user (can be facebook id)
		public string deviceID; //this is unique ID for the user per device
		public string os;
		public string typeOfPlayer;

		public LogActionData () {
			eventCatergory = string.Empty;
			eventType = string.Empty;
			eventDescription = string.Empty;
			eventValue = string.Empty;
			timestamp = 0;
			userID = string.Empty;
			deviceID = string.Empty;
			var playerData = ServiceLocator.Get<SignalManager> ().playerData;

			// Exactly 0 is small, under 10 medium, otherwise big; one small pack alone (2) already
			// gives medium.
			if (playerData.OtherInfo.totalMoneyUsed == 0.0f)
				typeOfPlayer = "small player";
			else if (playerData.OtherInfo.totalMoneyUsed < 10.0f)
				typeOfPlayer = "medium player";
			else 
				typeOfPlayer = "big player";

			os = "Android";
		}
	}
}
