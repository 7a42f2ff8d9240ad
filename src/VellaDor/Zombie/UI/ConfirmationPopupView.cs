using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Asks before an item that sits on another room moves to this one.
	/// </summary>
	public class ConfirmationPopupView : View
	{
		public tk2dTextMesh lbName;
		public tk2dUIItem btnYes;
		public tk2dUIItem btnNo;
	}
}
