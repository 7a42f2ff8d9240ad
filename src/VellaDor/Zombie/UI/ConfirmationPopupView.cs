using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Confirmation popup: a scene view with no members of its own yet.
	/// </summary>
	public class ConfirmationPopupView : View
	{
	}
}
