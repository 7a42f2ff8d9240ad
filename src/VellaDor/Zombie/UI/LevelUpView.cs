using DG.Tweening;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The room-management button: it switches the rooms between their normal and level-up views.
	/// </summary>
	public class LevelUpView : View, IButton
	{
		public tk2dUIItem btnLevelUp;

		public ButtonClickSignal clickSignal { get; set; }

		public bool IsEnable { get; set; }

		public void Appear (bool isOn)
		{
			if (!IsEnable) {
				gameObject.SetActive (false);
				return;
			}
			gameObject.SetActive (true);
			transform.DOKill ();
			transform.DOScale (isOn ? Vector3.one : Vector3.zero, 0.12f);
		}

		public GameObject buttonObj {
			get {
				return gameObject;
			}
		}
	}
}
