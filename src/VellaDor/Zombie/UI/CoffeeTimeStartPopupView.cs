using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Coffee-time start popup: its button plays the coffee-time video.
	/// </summary>
	public class CoffeeTimeStartPopupView : View
	{
		public tk2dUIItem btnWatchAd;
	}
}
