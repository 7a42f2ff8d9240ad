// Stand-in for DOTween (DG.Tweening): the shortcuts on Transform and on any component (DOKill, DORestart).
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static readonly System.Random shakeRandom = new System.Random ();

		public static Tweener DOMoveX (this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis (target, () => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOMoveY (this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis (target, () => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveX (this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis (target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveY (this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis (target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration, snapping);
		}

		public static Tweener DOLocalMove (this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new TweenerCore<Vector3> (target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
				(a, b, t) => Snap (Lerp.Vector3 (a, b, t), snapping));
		}

		public static Tweener DOScale (this Transform target, Vector3 endValue, float duration)
		{
			return new TweenerCore<Vector3> (target, () => target.localScale, v => target.localScale = v, endValue, duration, Lerp.Vector3);
		}

		public static Tweener DOScale (this Transform target, float endValue, float duration)
		{
			return target.DOScale (new Vector3 (endValue, endValue, endValue), duration);
		}

		/// <summary>Turns the local euler angles: Fast takes the shortest way to endValue, FastBeyond360 goes straight to it,
		/// the Add modes turn by endValue.</summary>
		public static Tweener DOLocalRotate (this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Func<Vector3, Vector3> end;
			if (mode == RotateMode.Fast)
				end = s => new Vector3 (s.x + Shortest (endValue.x - s.x), s.y + Shortest (endValue.y - s.y), s.z + Shortest (endValue.z - s.z));
			else if (mode == RotateMode.FastBeyond360)
				end = s => endValue;
			else
				end = s => new Vector3 (s.x + endValue.x, s.y + endValue.y, s.z + endValue.z);
			return new TweenerCore<Vector3> (target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Lerp.Vector3, end);
		}

		/// <summary>Swings the scale around where it was by punch, vibrato half-swings dying out to nothing at the end;
		/// elasticity (0..1) sizes the swings back past the start.</summary>
		public static Tweener DOPunchScale (this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
		{
			float back = Math.Min (1, Math.Max (0, elasticity));
			return new TweenerCore<Vector3> (target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration, (s, e, t) => {
				float u = Math.Min (1, Math.Max (0, t));
				float w = (float)Math.Sin (u * Math.Max (1, vibrato) * Math.PI) * (1 - u);
				if (w < 0)
					w *= back;
				return new Vector3 (s.x + punch.x * w, s.y + punch.y * w, s.z + punch.z * w);
			});
		}

		/// <summary>Shakes the local euler angles through vibrato offsets a second of up to strength degrees, shrinking to none
		/// when fadeOut, and ends where it started. randomness 0 swings evenly back and forth; 180 makes each offset random.</summary>
		public static Tweener DOShakeRotation (this Transform target, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true)
		{
			int n = Math.Max (2, (int)Math.Round (vibrato * duration));
			float r = Math.Min (1, Math.Max (0, randomness / 180));
			Vector3[] points = new Vector3[n + 1];
			for (int i = 1; i < n; i++) {
				float k = strength * (fadeOut ? 1 - i / (float)n : 1), swing = (i % 2 == 0 ? -1 : 1) * (1 - r);
				points [i] = new Vector3 ((swing + r * Rand ()) * k, (swing + r * Rand ()) * k, (swing + r * Rand ()) * k);
			}
			return new TweenerCore<Vector3> (target, () => target.localEulerAngles, v => target.localEulerAngles = v, Vector3.zero, duration, (s, e, t) => {
				float f = Math.Min (1, Math.Max (0, t)) * n;
				int i = Math.Min ((int)f, n - 1);
				Vector3 o = Lerp.Vector3 (points [i], points [i + 1], f - i);
				return new Vector3 (s.x + o.x, s.y + o.y, s.z + o.z);
			});
		}

		/// <summary>Kills the tweens whose target is this component; returns how many.</summary>
		public static int DOKill (this Component target, bool complete = false)
		{
			return DOTween.Kill (target, complete);
		}

		/// <summary>Replays from their start the tweens whose target is this component; returns how many.</summary>
		public static int DORestart (this Component target, bool includeDelay = true)
		{
			return DOTween.Restart (target, includeDelay);
		}

		static Tweener Axis (Transform target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
		{
			return new TweenerCore<float> (target, getter, setter, endValue, duration,
				(a, b, t) => snapping ? (float)Math.Round (Lerp.Float (a, b, t)) : Lerp.Float (a, b, t));
		}

		static Vector3 Snap (Vector3 v, bool snapping)
		{
			return snapping ? new Vector3 ((float)Math.Round (v.x), (float)Math.Round (v.y), (float)Math.Round (v.z)) : v;
		}

		static float Shortest (float delta)
		{
			delta %= 360;
			if (delta > 180)
				delta -= 360;
			else if (delta < -180)
				delta += 360;
			return delta;
		}

		static float Rand ()
		{
			lock (shakeRandom)
				return (float)(shakeRandom.NextDouble () * 2 - 1);
		}
	}
}
