// Stand-in for DOTween Pro's DOTweenPath component (DG.Tweening): moves its transform along its waypoints.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>From Start on, a tween with its transform as target moves the object from where it stands through wps in
	/// straight lines over duration. The tween is kept after it ends, so DORestart on the transform replays it.</summary>
	public class DOTweenPath : MonoBehaviour
	{
		public float duration = 1;
		public int loops = 1;
		public LoopType loopType;
		public Ease easeType = Ease.OutQuad;
		public bool isLocal;
		public List<Vector3> wps = new List<Vector3> ();

		void Start ()
		{
			if (wps.Count == 0)
				return;
			Transform t = transform;
			Vector3[] points = wps.ToArray ();
			Tweener tween = new TweenerCore<Vector3> (t, () => isLocal ? t.localPosition : t.position,
				v => { if (isLocal) t.localPosition = v; else t.position = v; },
				points [points.Length - 1], duration, (start, end, f) => Along (start, points, f));
			tween.SetEase (easeType).SetLoops (loops, loopType);
			tween.autoKill = false;
		}

		/// <summary>The point at fraction f of the way along start, points[0], points[1] … by length.</summary>
		static Vector3 Along (Vector3 start, Vector3[] points, float f)
		{
			float total = 0;
			Vector3 from = start;
			foreach (Vector3 p in points) {
				total += Vector3.Distance (from, p);
				from = p;
			}
			float left = Math.Min (1, Math.Max (0, f)) * total;
			from = start;
			foreach (Vector3 p in points) {
				float length = Vector3.Distance (from, p);
				if (left <= length && length > 0)
					return Lerp.Vector3 (from, p, left / length);
				left -= length;
				from = p;
			}
			return from;
		}
	}
}
