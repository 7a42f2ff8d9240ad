using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Fog-away finish popup.
	/// </summary>
	public class FogAwayFinishPopupView : View
	{
	}
}
