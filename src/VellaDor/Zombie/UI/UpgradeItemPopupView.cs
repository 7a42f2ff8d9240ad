using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Item upgrade popup: a scene view with no members of its own yet.
	/// </summary>
	public class UpgradeItemPopupView : View
	{
	}
}
