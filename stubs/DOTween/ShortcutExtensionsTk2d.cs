// Stand-in for DOTween's 2D Toolkit module (DG.Tweening): color, fade and scale tweens on tk2d sprites and text meshes.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensionsTk2d
	{
		public static Tweener DOColor (this tk2dBaseSprite target, Color endValue, float duration)
		{
			return new TweenerCore<Color> (target, () => target.color, c => target.color = c, endValue, duration, Lerp.Color);
		}

		/// <summary>Tweens the alpha alone; the rest of the color is read afresh on every step.</summary>
		public static Tweener DOFade (this tk2dBaseSprite target, float endValue, float duration)
		{
			return new TweenerCore<float> (target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp.Float);
		}

		public static Tweener DOScale (this tk2dBaseSprite target, Vector3 endValue, float duration)
		{
			return new TweenerCore<Vector3> (target, () => target.scale, v => target.scale = v, endValue, duration, Lerp.Vector3);
		}

		public static Tweener DOColor (this tk2dTextMesh target, Color endValue, float duration)
		{
			return new TweenerCore<Color> (target, () => target.color, c => target.color = c, endValue, duration, Lerp.Color);
		}

		public static Tweener DOFade (this tk2dTextMesh target, float endValue, float duration)
		{
			return new TweenerCore<float> (target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp.Float);
		}
	}
}
