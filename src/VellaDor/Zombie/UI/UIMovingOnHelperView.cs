using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The HUD's moving-on entry.
	/// </summary>
	public class UIMovingOnHelperView : View
	{
		public tk2dUIItem btnMovingOn;
	}
}
