using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Moving-on helper: a scene view with no members of its own yet.
	/// </summary>
	public class UIMovingOnHelperView : View
	{
	}
}
