using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Payday start popup: its button plays the payday video.
	/// </summary>
	public class PaydayPopupStartView : View
	{
		public tk2dUIItem btnWatchAd;
	}
}
