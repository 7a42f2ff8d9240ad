using UnityEngine;
using DG.Tweening;
using TMPro;

public static class DoTweenExtension {
	/// <summary>
	/// Tweens only alpha; the RGB is taken when the tween is created and written back on every
	/// step.
	/// </summary>
	public static Tweener DOTMPFade(this TMP_Text text, float endValue, float duration)
	{
		return DOTween.To(()=> text.color, x=> text.color = x, new Color(text.color.r,text.color.g,text.color.b,endValue), duration);
	}

	/// <summary>
	/// Fades every tk2d sprite and text mesh under the transform (itself included) to the alpha,
	/// after the delay; the returned sequence completes when they all have.
	/// </summary>
	public static Sequence DoFadeIncludeChildren(this Transform transform, float endValue, float duration, float delay = 0f)
	{
		Sequence sequence = DOTween.Sequence();
		foreach (tk2dBaseSprite sprite in transform.GetComponentsInChildren<tk2dBaseSprite>(true))
		{
			sequence.Join(sprite.DOFade(endValue, duration));
		}
		foreach (tk2dTextMesh text in transform.GetComponentsInChildren<tk2dTextMesh>(true))
		{
			sequence.Join(text.DOFade(endValue, duration));
		}
		sequence.SetDelay(delay);
		return sequence;
	}
}
