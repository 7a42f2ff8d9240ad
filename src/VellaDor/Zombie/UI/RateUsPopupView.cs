using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Asks the player to rate the game: rate now or later.
	/// </summary>
	public class RateUsPopupView : View
	{
		public tk2dUIItem btnRateUs;
		public tk2dUIItem btnLater;
	}
}
