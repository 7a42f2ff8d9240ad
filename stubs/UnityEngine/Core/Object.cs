// Stand-in for UnityEngine: the base engine object (names, null-equality of destroyed objects, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal bool destroyed;
		internal bool dontDestroyOnLoad;
		readonly int instanceId = ++nextId;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return !IsNull (o); }

		public override bool Equals (object other)
		{
			if (other == null) return IsNull (this);
			return other is Object o && this == o;
		}

		public override int GetHashCode () { return instanceId; }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t) { if (!IsNull (obj)) EngineLoop.QueueDestroy (obj, t); }

		public static void DestroyImmediate (Object obj) { if (!IsNull (obj)) EngineLoop.DestroyNow (obj); }

		public static void DontDestroyOnLoad (Object target)
		{
			if (IsNull (target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its root here with no message; Unity warns that
			// DontDestroyOnLoad only works for root GameObjects.
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
			else target.dontDestroyOnLoad = true;
		}

		public static Object Instantiate (Object original) { return Cloner.Clone (original, null, false, null, null); }

		public static Object Instantiate (Object original, Transform parent) { return Cloner.Clone (original, parent, false, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone (original, null, false, position, rotation);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Cloner.Clone (original, parent, false, position, rotation);
		}

		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }

		public static T Instantiate<T> (T original, Transform parent) where T : Object { return (T)Instantiate ((Object)original, parent); }

		public static Object FindObjectOfType (Type type)
		{
			foreach (Component c in EngineLoop.LiveComponents (type)) return c;
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			var list = new List<T> ();
			foreach (Component c in EngineLoop.LiveComponents (typeof (T))) list.Add ((T)(Object)c);
			return list.ToArray ();
		}
	}
}
