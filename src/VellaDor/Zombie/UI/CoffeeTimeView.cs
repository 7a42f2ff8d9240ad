using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Coffee-time panel: a scene view with no members of its own yet.
	/// </summary>
	public class CoffeeTimeView : View
	{
	}
}
