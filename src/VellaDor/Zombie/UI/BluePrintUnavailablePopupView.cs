using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Tells the player that blueprint boxes open only once the ninth floor is unlocked.
	/// </summary>
	public class BluePrintUnavailablePopupView : View
	{
	}
}
