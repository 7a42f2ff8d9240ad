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
}
