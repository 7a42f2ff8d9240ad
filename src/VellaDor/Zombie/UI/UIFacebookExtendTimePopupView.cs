using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Facebook extend-time popup: a scene view with no members of its own yet.
	/// </summary>
	public class UIFacebookExtendTimePopupView : View
	{
	}
}
