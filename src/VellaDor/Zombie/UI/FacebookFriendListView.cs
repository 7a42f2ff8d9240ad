using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Facebook friend list: a scene view with no members of its own yet.
	/// </summary>
	public class FacebookFriendListView : View
	{
	}
}
