using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Popup offering to open a blueprint box: the number of boxes held and the open button.
	/// </summary>
	public class OpenBlueBoxPopupView : View
	{
		public tk2dUIItem btnOpenBox;
		public tk2dTextMesh lbTotalBox;
	}
}
