using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Moving-on preparation popup.
	/// </summary>
	public class MovingOnPreperationPopupView : View
	{
	}
}
