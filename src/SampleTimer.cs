/*
 * Measures how long the app stayed paused using unbiased time and reports it through
 * SignalManager. FixedUpdate keeps the span left until a stored end timestamp. On pause that span
 * is saved, and on resume the amount it shrank gives the paused seconds.
 */
using UnityEngine;
using System.Timers;
using VellaDor.Zombie;
using VellaDor.Utils;
using System;

public class SampleTimer : MonoBehaviour
{
	DateTime unbiasedTimerEndTimestamp;			// store in PlayerPrefs (target timestamp)
	TimeSpan unbiasedRemaining;					// updated in FixedUpdate
	double delayTime;
	void Awake ()
	{
		unbiasedTimerEndTimestamp = ReadTimestamp ("pauseTimeDelay", UnbiasedTime.Instance.Now ().AddDays (600));
	}

	void OnApplicationPause (bool paused)
	{
		if (paused) {
			try {
				WriteTimestamp ("pauseTimeDelay", unbiasedTimerEndTimestamp);
				delayTime = unbiasedRemaining.TotalSeconds;
				VellaDor.Debugger.Log("Last seconds " + unbiasedRemaining.TotalSeconds);
				ServiceLocator.Get<SignalManager>().pauseSignal.Dispatch();
			} catch (Exception) {}
		} else {
			try {
				VellaDor.Debugger.Log("Pause time " +( delayTime- (unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now ()).TotalSeconds));
				// Elapsed pause time: 1000 s remaining at pause and 970 s now gives sec = 30;
				// negative results are clamped to 0 below.
				int sec = (int)(delayTime - (unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now ()).TotalSeconds);
				if ( sec < 0){
					sec = 0;
				}
				ServiceLocator.Get<SignalManager>().resumeSingal.Dispatch(sec);
				unbiasedTimerEndTimestamp = ReadTimestamp ("pauseTimeDelay", UnbiasedTime.Instance.Now ().AddDays (600));
			} catch (Exception) {}
		}
	}

	void OnApplicationQuit() {
		WriteTimestamp ("pauseTimeDelay", unbiasedTimerEndTimestamp);
		ServiceLocator.Get<SignalManager>().QuitGameSignal.Dispatch();
	}

	void FixedUpdate ()
	{
		unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now ();
	}

	private DateTime ReadTimestamp (string key, DateTime defaultValue)
	{
		// A missing key yields "0", so the default is returned; non-numeric text makes
		// Convert.ToInt64 throw.
		long tmp = Convert.ToInt64(PlayerPrefs.GetString (key, "0"));
		if (tmp == 0) {
			return defaultValue;
		} else {
			return DateTime.FromBinary (tmp);
		}
	}

	private void WriteTimestamp (string key, DateTime time)
	{
		// ToBinary keeps the DateTime kind, so FromBinary restores it.
		PlayerPrefs.SetString (key, time.ToBinary ().ToString());
	}
}
