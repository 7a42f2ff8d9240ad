using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses instances of prefabs: Spawn hands back a recycled instance of the same prefab when one
/// is waiting, else a new copy; Recycle deactivates an instance and keeps it for the next Spawn.
/// A prefab named by string is loaded with Resources.Load.
/// </summary>
public static class ObjectPool
{
	static Dictionary<Object, Stack<GameObject>> pooled = new Dictionary<Object, Stack<GameObject>> ();
	static Dictionary<GameObject, Object> prefabOf = new Dictionary<GameObject, Object> ();

	public static GameObject Spawn (string prefabPath)
	{
		return Spawn (Resources.Load<GameObject> (prefabPath), null);
	}

	public static GameObject Spawn (string prefabPath, Transform parent)
	{
		return Spawn (Resources.Load<GameObject> (prefabPath), parent);
	}

	public static GameObject Spawn (string prefabPath, Vector3 position)
	{
		GameObject obj = Spawn (Resources.Load<GameObject> (prefabPath), null);
		if (obj != null) {
			obj.transform.position = position;
		}
		return obj;
	}

	public static T Spawn<T> (T prefab, Transform parent, Vector3 position) where T : Component
	{
		GameObject obj = Spawn (prefab.gameObject, parent);
		obj.transform.position = position;
		return obj.GetComponent<T> ();
	}

	public static GameObject Spawn (GameObject prefab, Transform parent)
	{
		if (prefab == null) {
			return null;
		}
		Stack<GameObject> stack;
		GameObject obj = null;
		if (pooled.TryGetValue (prefab, out stack)) {
			while (stack.Count > 0 && obj == null) {
				obj = stack.Pop ();
			}
		}
		if (obj == null) {
			obj = (GameObject)Object.Instantiate (prefab);
			obj.name = prefab.name;
			prefabOf [obj] = prefab;
		}
		if (parent != null) {
			obj.transform.SetParent (parent);
		}
		obj.SetActive (true);
		return obj;
	}

	/// <summary>
	/// An object that no Spawn made is destroyed instead of kept.
	/// </summary>
	public static void Recycle (this GameObject obj)
	{
		Recycle (obj, null);
	}

	public static void Recycle (GameObject obj, Transform bin)
	{
		if (obj == null) {
			return;
		}
		Object prefab;
		if (!prefabOf.TryGetValue (obj, out prefab)) {
			Object.Destroy (obj);
			return;
		}
		obj.SetActive (false);
		if (bin != null) {
			obj.transform.SetParent (bin);
		}
		Stack<GameObject> stack;
		if (!pooled.TryGetValue (prefab, out stack)) {
			stack = new Stack<GameObject> ();
			pooled [prefab] = stack;
		}
		if (!stack.Contains (obj)) {
			stack.Push (obj);
		}
	}

	public static void Recycle<T> (T component) where T : Component
	{
		Recycle (component.gameObject, null);
	}
}
