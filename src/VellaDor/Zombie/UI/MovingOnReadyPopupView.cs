using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Moving-on ready popup.
	/// </summary>
	public class MovingOnReadyPopupView : View
	{
	}
}
