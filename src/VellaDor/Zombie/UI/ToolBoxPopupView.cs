using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The blueprint popup: the floor strip with its action buttons, and the congratulations panel
	/// shown after a box is opened.
	/// </summary>
	public class ToolBoxPopupView : View
	{
		public tk2dTextMesh lbTitle;
		public GameObject bluePrintViewObject;
		public ToolBoxBluePrintView bluePrintView;
		public BluePrintCongratsView congratsObject;

		/// <summary>
		/// The congratulations panel carries its own button.
		/// </summary>
		public BluePrintCongratsView congratsView { get { return congratsObject; } }
	}
}
