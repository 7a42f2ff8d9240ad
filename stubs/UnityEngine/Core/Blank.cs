// Stand-in for UnityEngine: the host-facing builder of blank prefabs and scene objects (no engine assets exist).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Blank
	{
		const int MaxDepth = 6;
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		public static GameObject Create (string name, params Type[] components)
		{
			var go = new GameObject (name);
			go.SetActive (false);
			Build (go, components);
			go.SetActive (true);
			return go;
		}

		public static void Fill (Component c) { Fill (c, 0, new List<Type> ()); }

		public static void RegisterPrefab (string resourcePath, params Type[] components)
		{
			string name = resourcePath.Substring (resourcePath.LastIndexOf ('/') + 1);
			var go = new GameObject (name);
			go.asset = true;
			Build (go, components);
			prefabs[resourcePath] = go;
		}

		static void Build (GameObject go, Type[] components)
		{
			var added = new List<Component> ();
			foreach (Type t in components) added.Add (go.AddComponent (t));
			foreach (Component c in added) Fill (c);
		}

		static void Fill (Component c, int depth, List<Type> path)
		{
			path.Add (c.GetType ());
			for (Type t = c.GetType (); t != null && t != typeof (Component) && t != typeof (Behaviour) && t != typeof (MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (Cloner.Serialized (f) && f.GetValue (c) == null) {
						object v = Make (f.FieldType, f.Name, c.transform, depth, path);
						if (v != null) f.SetValue (c, v);
					}
			path.RemoveAt (path.Count - 1);
		}

		// A blank value of a field's declared type, or null where none is made.
		static object Make (Type type, string name, Transform parent, int depth, List<Type> path)
		{
			if (type == typeof (string)) return "";
			if (type.IsArray) return Array.CreateInstance (type.GetElementType (), 0);
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof (List<>)) return Activator.CreateInstance (type);
			if (type.IsAbstract || type.IsInterface || depth >= MaxDepth || path.Contains (type)) return null;
			if (type == typeof (GameObject) || typeof (Component).IsAssignableFrom (type)) {
				var child = new GameObject (name);
				child.transform.SetParent (parent, false);
				if (type == typeof (GameObject)) return child;
				if (type == typeof (Transform)) return child.transform;
				Component added = child.AddComponent (type);
				Fill (added, depth + 1, path);
				return added;
			}
			if (typeof (ScriptableObject).IsAssignableFrom (type)) return ScriptableObject.CreateInstance (type);
			if (typeof (Object).IsAssignableFrom (type)) return type.GetConstructor (Type.EmptyTypes) != null ? Activator.CreateInstance (type) : null;
			if (!type.IsDefined (typeof (SerializableAttribute), false) || typeof (Delegate).IsAssignableFrom (type)) return null;
			if (type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			object o = Activator.CreateInstance (type, true);
			path.Add (type);
			foreach (FieldInfo f in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Cloner.Serialized (f) && f.GetValue (o) == null) {
					object v = Make (f.FieldType, f.Name, parent, depth + 1, path);
					if (v != null) f.SetValue (o, v);
				}
			path.RemoveAt (path.Count - 1);
			return o;
		}
	}
}
