// Stand-in for 2D Toolkit: tk2dUIProgressBar, a bar that keeps its fill from 0 to 1.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
	public tk2dSlicedSprite slicedSpriteBar;
	public tk2dClippedSprite clippedSpriteBar;
	[SerializeField] float percent;

	/// <summary>The fill, clamped to 0..1.</summary>
	public float Value {
		get { return percent; }
		set { percent = Mathf.Clamp01 (value); }
	}
}
