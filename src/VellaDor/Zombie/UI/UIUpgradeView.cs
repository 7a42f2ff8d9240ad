using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Upgrade panel: a scene view with no members of its own yet.
	/// </summary>
	public class UIUpgradeView : View
	{
	}
}
