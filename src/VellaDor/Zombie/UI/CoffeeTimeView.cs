using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The HUD's coffee-time button, with the countdown until the next coffee is ready.
	/// </summary>
	public class CoffeeTimeView : View, IButton
	{
		public tk2dUIItem btnCoffeeTime;
		public tk2dTextMesh lbCountDown;

		public ButtonClickSignal clickSignal { get; set; }

		public bool IsEnable { get; set; }

		/// <summary>
		/// Scales in when shown; a disabled button stays hidden.
		/// </summary>
		public void Appear (bool isOn)
		{
			transform.DOKill ();
			transform.DOScale (isOn && IsEnable ? Vector3.one : Vector3.zero, 0.12f);
		}

		public GameObject buttonObj {
			get { return gameObject; }
		}
	}
}
