namespace VellaDor.Utils.Debugger
{
	/// <summary>
	/// The name some commands import the log hook under; Log is VellaDor.Debugger.Log.
	/// </summary>
	public class Debugger : VellaDor.Debugger
	{
	}
}
