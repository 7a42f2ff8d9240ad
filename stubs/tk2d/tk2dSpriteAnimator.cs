// Stand-in for 2D Toolkit: tk2dSpriteAnimator. There are no clips to play, so the frame step does nothing.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public virtual void LateUpdate ()
	{
	}
}
