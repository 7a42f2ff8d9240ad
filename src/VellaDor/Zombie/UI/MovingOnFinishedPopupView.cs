using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Moving-on result: "previous + gain = current" survivors.
	/// </summary>
	public class MovingOnFinishedPopupView : View
	{
		public tk2dTextMesh lbTotalSurvivors;
	}
}
