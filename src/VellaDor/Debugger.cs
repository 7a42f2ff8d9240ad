using System;

namespace VellaDor
{
	/// <summary>
	/// The game's log hook. Log writes through Debug.Log unless it is replaced.
	/// </summary>
	public class Debugger
	{
		public static Action<object> Log = UnityEngine.Debug.Log;
	}
}
