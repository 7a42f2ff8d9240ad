using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// In-game notification: a scene view with no members of its own yet.
	/// </summary>
	public class UIIngameNotificationView : View
	{
	}
}
