// Stand-in for UnityEngine: GameObject (components, activation through the hierarchy, tags, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool asset;      // prefab template or clone under construction: outside the scene, no lifecycle
		readonly Transform transformComponent;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, new Type[0]) { }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transformComponent = new Transform ();
			transformComponent.gameObject = this;
			this.components.Add (transformComponent);
			EngineLoop.Register (this);
			foreach (Type t in components) AddComponent (t);
		}

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public bool activeSelf { get { return activeSelfFlag; } }

		// Active through the parent chain, ignoring whether the object is in the scene.
		internal bool ActiveChain {
			get {
				for (Transform t = transformComponent; t != null; t = t.parent)
					if (!t.gameObject.activeSelfFlag) return false;
				return true;
			}
		}

		public bool activeInHierarchy { get { return !asset && !destroyed && ActiveChain; } }

		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive (value); } }

		public void SetActive (bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was != activeInHierarchy) EngineLoop.ActivationChanged (this, !was);
		}

		/// <summary>
		/// A tag that is not defined simply gives false here; Unity reports that the tag is not
		/// defined.
		/// </summary>
		public bool CompareTag (string tag) { return this.tag == tag; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type componentType)
		{
			return AddComponent (componentType, null);
		}

		/// <summary>Adds a component; beforeWake sees it before its Awake and OnEnable run (the context injects a mediator so).</summary>
		internal Component AddComponent (Type componentType, Action<Component> beforeWake)
		{
			if (componentType == typeof (Transform)) return transformComponent;
			foreach (RequireComponent need in componentType.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (need.m_Type0) == null) AddComponent (need.m_Type0);
			var c = (Component)Activator.CreateInstance (componentType, true);
			Attach (c);
			if (beforeWake != null) beforeWake (c);
			EngineLoop.ComponentAdded (c);
			return c;
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour mb) EngineLoop.behaviours.Add (mb);
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c)) return c;
			return null;
		}

		public T GetComponentInChildren<T> () { return GetComponentInChildren<T> (false); }

		public T GetComponentInChildren<T> (bool includeInactive) { return (T)(object)GetComponentInChildren (typeof (T), includeInactive); }

		public Component GetComponentInChildren (Type type) { return GetComponentInChildren (type, false); }

		public Component GetComponentInChildren (Type type, bool includeInactive)
		{
			var list = new List<Component> ();
			Collect (this, type, list, includeInactive, true);
			return list.Count > 0 ? list[0] : null;
		}

		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }

		public T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			var list = new List<T> ();
			Collect (this, typeof (T), list, includeInactive, true);
			return list.ToArray ();
		}

		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			var list = new List<Component> ();
			Collect (this, type, list, includeInactive, true);
			return list.ToArray ();
		}

		static void Collect<T> (GameObject go, Type type, List<T> into, bool includeInactive, bool deep)
		{
			if (!includeInactive && !go.ActiveChain) return;
			foreach (Component c in go.components)
				if (type.IsInstanceOfType (c)) into.Add ((T)(object)c);
			if (!deep) return;
			foreach (Transform child in go.transformComponent.children.ToArray ()) Collect (child.gameObject, type, into, includeInactive, true);
		}

		public static GameObject Find (string name)
		{
			// A path part ending in [n] is read as an index among same-named siblings, as PathOf
			// writes it; Unity's Find has no such index and matches that text as part of the name.
			if (name.Contains ("/")) return EngineLoop.FindByPath (name.TrimStart ('/'));
			foreach (GameObject go in EngineLoop.LiveObjects ())
				if (go.name == name) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws an exception
			// saying the tag is not defined.
			foreach (GameObject go in EngineLoop.LiveObjects ())
				if (go.tag == tag) return go;
			return null;
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
	}
}
