// Stand-in for 2D Toolkit: tk2dUIScrollableArea, a scroll view keeping its content length and scroll position.
using System;
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	public GameObject contentContainer;
	[SerializeField] float contentLength;
	[SerializeField] float percent;

	/// <summary>Raised when the scroll position changes.</summary>
	public event Action<tk2dUIScrollableArea> OnScroll;

	public float ContentLength {
		get { return contentLength; }
		set { contentLength = value; }
	}

	/// <summary>The scroll position, 0 (start) to 1 (end).</summary>
	public float Value {
		get { return percent; }
		set {
			float v = Mathf.Clamp01 (value);
			if (v == percent)
				return;
			percent = v;
			if (OnScroll != null)
				OnScroll (this);
		}
	}
}
