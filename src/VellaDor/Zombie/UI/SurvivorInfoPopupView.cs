using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Survivor info popup: a scene view with no members of its own yet.
	/// </summary>
	public class SurvivorInfoPopupView : View
	{
	}
}
