namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Bound once per context and injected at start; the extra figures kept for analytics live on
	/// the player data (ExtraInfoForAnalytic), so it holds nothing of its own.
	/// </summary>
	public class ExtraInformationManager
	{
	}
}
