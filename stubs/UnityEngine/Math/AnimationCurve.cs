// Stand-in for UnityEngine (engine): AnimationCurve, keys evaluated by cubic Hermite interpolation
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_Keys = new List<Keyframe> ();

		public AnimationCurve () { }
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys; }

		public Keyframe[] keys {
			get { return m_Keys.ToArray (); }
			set {
				m_Keys = new List<Keyframe> (value ?? new Keyframe[0]);
				m_Keys.Sort ((a, b) => a.time.CompareTo (b.time));
			}
		}

		public int length { get { return m_Keys.Count; } }

		public int AddKey (float time, float value) { return AddKey (new Keyframe (time, value)); }

		public int AddKey (Keyframe key)
		{
			int i = 0;
			while (i < m_Keys.Count && m_Keys [i].time < key.time) i++;
			if (i < m_Keys.Count && m_Keys [i].time == key.time) return -1;
			m_Keys.Insert (i, key);
			return i;
		}

		// Before the first key and after the last the curve holds their values; between two keys it follows
		// the Hermite spline given by their values and the out/in tangents (equal to the slope: a straight line;
		// an infinite tangent: a step).
		public float Evaluate (float time)
		{
			if (m_Keys.Count == 0) return 0f;
			if (time <= m_Keys [0].time) return m_Keys [0].value;
			Keyframe last = m_Keys [m_Keys.Count - 1];
			if (time >= last.time) return last.value;
			int i = 1;
			while (m_Keys [i].time < time) i++;
			Keyframe k0 = m_Keys [i - 1], k1 = m_Keys [i];
			if (float.IsInfinity (k0.outTangent) || float.IsInfinity (k1.inTangent)) return k0.value;
			float dt = k1.time - k0.time;
			float s = (time - k0.time) / dt;
			float s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
				+ (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
		}
	}
}
