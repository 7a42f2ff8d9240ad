using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The bottom button bar; its overlay image dims it while the tutorial holds the buttons.
	/// </summary>
	public class UIHUDBottomButtonView : View
	{
		public GameObject overlayImage;

		public void ShowOverlayImage (bool isShowed)
		{
			overlayImage.SetActive (isShowed);
		}
	}
}
