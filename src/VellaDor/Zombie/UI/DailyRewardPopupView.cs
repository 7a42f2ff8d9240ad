using DG.Tweening;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Daily reward popup: the grid of reward cells is built under content by its mediator.
	/// </summary>
	public class DailyRewardPopupView : View
	{
		public tk2dUIItem btnClose;
		public GameObject content;
		public TMPro.TextMeshPro lbTimeLeft;
		public GameObject diamondFly;

		/// <summary>
		/// A diamond flies from the claimed cell to the diamond counter (the object tagged
		/// DiamondIcon), then hides.
		/// </summary>
		public void GetDiamond (Vector3 position)
		{
			Vector3 target = GameObject.FindGameObjectWithTag ("DiamondIcon").transform.position;
			diamondFly.transform.position = position;
			diamondFly.SetActive (true);
			diamondFly.transform.DOMoveX (target.x, 0.6f);
			diamondFly.transform.DOMoveY (target.y, 0.6f).OnComplete (() => diamondFly.SetActive (false));
		}
	}
}
