using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Triple-reward popup: a scene view with no members of its own yet.
	/// </summary>
	public class TripleRewardPopupView : View
	{
	}
}
