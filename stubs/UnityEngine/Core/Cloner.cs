// Stand-in for UnityEngine: Instantiate's copy of an object and its hierarchy, as the engine's serializer would make it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone (Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) {
				var copy = (Object)Create (original.GetType ());
				// Any other object, a ScriptableObject among them, gets every declared field
				// copied here, private and [NonSerialized] ones too, whereas Unity copies only its
				// serialized fields.
				CopyFields (original, copy, new Dictionary<object, object> (ReferenceEqualityComparer.Instance), true);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree (source, map);
			foreach (var pair in new List<KeyValuePair<object, object>> (map))
				if (pair.Key is Component c && !(c is Transform)) CopyFields (c, pair.Value, map, !(c is MonoBehaviour));
			clone.name = source.name + "(Clone)";
			Transform t = clone.transform;
			if (parent == null || worldSpace) {
				t.localPosition = source.transform.position;
				t.localRotation = source.transform.rotation;
			}
			if (parent != null) t.SetParent (parent, worldSpace);
			if (position.HasValue) t.position = position.Value;
			if (rotation.HasValue) t.rotation = rotation.Value;
			Transform.MarkAsset (clone, parent != null && parent.gameObject.asset);
			if (clone.activeInHierarchy) EngineLoop.ActivationChanged (clone, true);
			return original is Component ? (Object)map[original] : clone;
		}

		static GameObject CloneTree (GameObject source, Dictionary<object, object> map)
		{
			var go = new GameObject (source.name);
			go.asset = true;
			go.tag = source.tag;
			go.layer = source.layer;
			go.activeSelfFlag = source.activeSelfFlag;
			Transform st = source.transform, t = go.transform;
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			map[source] = go;
			map[st] = t;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				var copy = (Component)Create (c.GetType ());
				if (c is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
				go.Attach (copy);
				map[c] = copy;
			}
			foreach (Transform child in st.children) {
				GameObject cc = CloneTree (child.gameObject, map);
				cc.transform.SetParent (t, false);
			}
			return go;
		}

		static object Create (Type type)
		{
			if (type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance (type, true);
			return RuntimeHelpers.GetUninitializedObject (type);
		}

		// Copies the fields declared below the engine's own base types: every field for an engine component,
		// the serialized ones (public or [SerializeField]) for a script or a [Serializable] class.
		static void CopyFields (object from, object to, Dictionary<object, object> map, bool all, int depth = 0)
		{
			for (Type t = from.GetType (); t != null && t != typeof (object) && t != typeof (Object) && t != typeof (Component)
				&& t != typeof (Behaviour) && t != typeof (MonoBehaviour) && t != typeof (ScriptableObject); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (Fields)) {
					if (!all && !Serialized (f)) continue;
					object v = Convert (f.GetValue (from), map, all, depth);
					if (v != Skip) f.SetValue (to, v);
				}
			}
		}

		internal static bool Serialized (FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined (typeof (NonSerializedAttribute), false)) return false;
			return f.IsPublic || f.IsDefined (typeof (SerializeField), false);
		}

		static object Remap (object v, Dictionary<object, object> map)
		{
			object mapped;
			return v is Object && map.TryGetValue (v, out mapped) ? mapped : v;
		}

		static readonly object Skip = new object ();

		// A field value as the copy holds it: objects inside the original point at the clone's parts, containers and
		// [Serializable] classes are copied; anything else a script holds is not serialized (Skip: the copy keeps its own).
		static object Convert (object v, Dictionary<object, object> map, bool all, int depth)
		{
			if (v == null || v is string || v.GetType ().IsValueType) return v;
			if (v is Object) return Remap (v, map);
			if (depth > 8) return Skip;
			if (v is Array a) {
				Type et = a.GetType ().GetElementType ();
				Array copy = Array.CreateInstance (et, a.Length);
				for (int i = 0; i < a.Length; i++) {
					object item = Convert (a.GetValue (i), map, all, depth + 1);
					copy.SetValue (item == Skip ? a.GetValue (i) : item, i);
				}
				return copy;
			}
			Type type = v.GetType ();
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (List<>)) {
				var list = (IList)Activator.CreateInstance (type);
				foreach (object item in (IList)v) {
					object c = Convert (item, map, all, depth + 1);
					list.Add (c == Skip ? item : c);
				}
				return list;
			}
			if (all) return v;
			if (type.IsDefined (typeof (SerializableAttribute), false) && !typeof (Delegate).IsAssignableFrom (type)) {
				object copy = Create (type);
				CopyFields (v, copy, map, false, depth + 1);
				return copy;
			}
			return Skip;
		}
	}
}
