using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Facebook bonus countdown: a scene view with no members of its own yet.
	/// </summary>
	public class UIFacebookCountDownView : View
	{
	}
}
