// Stand-in for UnityEngine: Transform (parent/children and local/world position, rotation, scale as plain values).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } set { SetParent (value, true); } }

		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children[index]; }

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public void SetParent (Transform p) { SetParent (p, true); }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			if (p == parentTransform) return;
			for (Transform t = p; t != null; t = t.parentTransform) if (t == this) return;
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null) {
				p.children.Add (this);
				if (p.gameObject.asset) MarkAsset (gameObject, true);
			}
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				// Scale is divided per axis by the parent's lossyScale, with rotation ignored, so
				// a rotated hierarchy can keep a different world scale than Unity would.
				localScale = new Vector3 (Div (scale.x, ps.x), Div (scale.y, ps.y), Div (scale.z, ps.z));
			}
			if (was != gameObject.activeInHierarchy) EngineLoop.ActivationChanged (gameObject, !was);
		}

		internal static void MarkAsset (GameObject go, bool value)
		{
			go.asset = value;
			foreach (Transform c in go.transform.children) MarkAsset (c.gameObject, value);
		}

		static float Div (float a, float b) { return b == 0f ? a : a / b; }

		public Transform Find (string n)
		{
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				Transform found = null;
				foreach (Transform c in t.children)
					if (c.name == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}

		public Transform FindChild (string n) { return Find (n); }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint (localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		/// <summary>
		/// This multiplies scales per axis up the chain and ignores rotations. Unity derives
		/// lossyScale from the full world matrix, so the two differ for rotated children of
		/// non-uniformly scaled parents.
		/// </summary>
		public Vector3 lossyScale {
			get {
				Vector3 s = localScale;
				if (parentTransform == null) return s;
				return Vector3.Scale (s, parentTransform.lossyScale);
			}
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 v = localPosition + localRotation * Vector3.Scale (p, localScale);
			return parentTransform == null ? v : parentTransform.TransformPoint (v);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint (p);
			Vector3 d = Quaternion.Inverse (localRotation) * (local - localPosition);
			Vector3 s = localScale;
			return new Vector3 (Div (d.x, s.x), Div (d.y, s.y), Div (d.z, s.z));
		}

		// Turns about an axis given in the object's own space.
		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }
	}
}
