using System;
using UnityEngine;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Drag area of the blueprint strip. OnScrollEnd fires when a drag is released, so the strip can
	/// snap to the nearest floor; maxScrollSpeed caps the speed the strip keeps after the release.
	/// </summary>
	public class ScrollToolBoxView : MonoBehaviour
	{
		public float maxScrollSpeed;

		public event Action OnScrollEnd;
	}
}
