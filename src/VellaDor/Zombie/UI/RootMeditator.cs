/*
 * Event mediator with injected pause, quit, zombie-controller and time dependencies, plus helpers
 * that store DateTime values in PlayerPrefs as strings of their 64-bit binary form.
 */
using System;
using VellaDor.Utils;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Service.Server;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	public class RootMeditator : EventMediator
	{
		[Inject]
		public PauseSignal pauseSignal{ get; set; }
		[Inject]
		public QuitGameSignal quitGameSignal{ get; set; }
		[Inject]
		public IZombieController zombieController{ get; set; }
		[Inject]
		public AlleyDateTime dateTime{ get; set; }

		[Inject]
		public AlleyDateTime alleyDateTime { get; set; }

		private double pauseTime;
		private TimeSpan unbiasedRemaining;

		private DateTime unbiasedTimerEndTimestamp;
		private double delayTime;

		private DateTime ReadTimestamp (string key, DateTime defaultValue)
		{
			// A missing key reads as "0" and returns defaultValue; a non-numeric stored string
			// makes Convert.ToInt64 throw.
			long tmp = Convert.ToInt64 (PlayerPrefs.GetString (key, "0"));
			if (tmp == 0) {
				return defaultValue;
			}
			return DateTime.FromBinary (tmp);
		}

		private void WriteTimestamp (string key, DateTime time)
		{
			// ToBinary keeps the DateTime's Kind, so FromBinary in ReadTimestamp restores it.
			PlayerPrefs.SetString (key, time.ToBinary ().ToString ());
		}
	}
}
