using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The HUD's fog-away button, with the time fog away still runs.
	/// </summary>
	public class FogAwayView : View, IButton
	{
		public tk2dUIItem btnFogAway;
		public tk2dTextMesh lbTimeRemain;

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
