// Stand-in for UnbiasedTime: a clock the player cannot move by changing the device time; here the engine loop's clock.
using System;

public class UnbiasedTime
{
	static UnbiasedTime instance;

	public static UnbiasedTime Instance {
		get {
			if (instance == null)
				instance = new UnbiasedTime ();
			return instance;
		}
	}

	/// <summary>Local time that only advances as the program runs (wall clock at start plus time run so far).</summary>
	public DateTime Now ()
	{
		return UnityEngine.EngineLoop.Now;
	}
}
