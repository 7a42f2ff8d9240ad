using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Friend avatar item: a scene view with no members of its own yet.
	/// </summary>
	public class FriendAvaItemView : View
	{
	}
}
