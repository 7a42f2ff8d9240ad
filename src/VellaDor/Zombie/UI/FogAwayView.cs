using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Fog-away panel: a scene view with no members of its own yet.
	/// </summary>
	public class FogAwayView : View
	{
	}
}
