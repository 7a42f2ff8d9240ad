using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Fog-away start popup: a scene view with no members of its own yet.
	/// </summary>
	public class FogAwayStartPopupView : View
	{
	}
}
