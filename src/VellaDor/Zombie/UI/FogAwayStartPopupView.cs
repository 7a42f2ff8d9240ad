using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Fog-away start popup: its button plays the fog-away video.
	/// </summary>
	public class FogAwayStartPopupView : View
	{
		public tk2dUIItem btnWatchAd;
	}
}
