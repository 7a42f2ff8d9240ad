using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Fog-away finish popup: the gas earned while fog away ran, and its close button.
	/// </summary>
	public class FogAwayFinishPopupView : View
	{
		public tk2dTextMesh lbGasProduced;
		public tk2dUIItem btnAwesome;
	}
}
