using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Go button: a scene view with no members of its own yet.
	/// </summary>
	public class GoView : View
	{
	}
}
