using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Moving-on ready popup: its button starts moving on with a video ad.
	/// </summary>
	public class MovingOnReadyPopupView : View
	{
		public tk2dUIItem btnMovingOn;
	}
}
