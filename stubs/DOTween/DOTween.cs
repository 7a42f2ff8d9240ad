// Stand-in for DOTween (DG.Tweening): the static entry points and the tween list the frame driver advances.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween> ();

		public static Tweener To (DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new TweenerCore<float> (null, getter, setter, endValue, duration, Lerp.Float);
		}

		public static Tweener To (DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
		{
			return new TweenerCore<int> (null, getter, setter, endValue, duration, Lerp.Int);
		}

		public static Tweener To (DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
		{
			return new TweenerCore<Color> (null, getter, setter, endValue, duration, Lerp.Color);
		}

		public static Sequence Sequence ()
		{
			return new Sequence ();
		}

		/// <summary>Kills every tween whose target is this object; returns how many.</summary>
		public static int Kill (object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray ()) {
				if (t.active && t.sequenceParent == null && t.target != null && t.target.Equals (targetOrId)) {
					t.Kill (complete);
					count++;
				}
			}
			return count;
		}

		public static int KillAll (bool complete = false)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray ()) {
				if (t.active && t.sequenceParent == null) {
					t.Kill (complete);
					count++;
				}
			}
			return count;
		}

		/// <summary>Restarts every tween whose target is this object, kept ones included; returns how many.</summary>
		internal static int Restart (object target, bool includeDelay)
		{
			int count = 0;
			foreach (Tween t in tweens.ToArray ()) {
				if (t.active && t.sequenceParent == null && t.target != null && t.target.Equals (target)) {
					t.Restart (includeDelay);
					count++;
				}
			}
			return count;
		}

		internal static void Add (Tween t)
		{
			tweens.Add (t);
			EngineLoop.Tick -= Update;
			EngineLoop.Tick += Update;
		}

		/// <summary>One frame: each playing tween moves on by Time.deltaTime. A tween whose
		/// target object was destroyed is killed; one whose setter or callback throws is logged and killed.</summary>
		static void Update ()
		{
			foreach (Tween t in tweens.ToArray ()) {
				if (!t.active || t.sequenceParent != null)
					continue;
				UnityEngine.Object unityTarget = t.target as UnityEngine.Object;
				if ((object)unityTarget != null && unityTarget == null) {
					t.Kill ();
					continue;
				}
				try {
					t.Goto (t.elapsed + Time.deltaTime);
				} catch (Exception e) {
					Debug.LogWarning ("DOTween: tween stopped by " + e.GetType ().Name + ": " + e.Message);
					t.Kill ();
				}
			}
			tweens.RemoveAll (t => !t.active || t.sequenceParent != null);
		}
	}

	/// <summary>Unclamped interpolation for the value types tweened.</summary>
	internal static class Lerp
	{
		public static float Float (float a, float b, float t) { return a + (b - a) * t; }

		public static int Int (int a, int b, float t) { return (int)Math.Round (a + (b - a) * (double)t); }

		public static Vector3 Vector3 (Vector3 a, Vector3 b, float t)
		{
			return new Vector3 (Float (a.x, b.x, t), Float (a.y, b.y, t), Float (a.z, b.z, t));
		}

		public static Color Color (Color a, Color b, float t)
		{
			return new Color (Float (a.r, b.r, t), Float (a.g, b.g, t), Float (a.b, b.b, t), Float (a.a, b.a, t));
		}
	}
}
