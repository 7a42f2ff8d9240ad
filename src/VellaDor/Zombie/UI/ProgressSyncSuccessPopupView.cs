using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Progress-sync success popup.
	/// </summary>
	public class ProgressSyncSuccessPopupView : View
	{
	}
}
