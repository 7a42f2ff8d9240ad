using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Coffee-time start popup: a scene view with no members of its own yet.
	/// </summary>
	public class CoffeeTimeStartPopupView : View
	{
	}
}
