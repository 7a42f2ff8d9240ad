namespace VellaDor.Utils
{
	/// <summary>
	/// A registered service slot that ServiceLocator.ResetAll can clear.
	/// </summary>
	public interface IServiceWrapper
	{
		void Unset ();
	}
}
