// Stand-in for UnityEngine: the host-facing frame driver (not engine API) and the scene's lifecycle bookkeeping.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameStep = 0.05f;

		internal const int Outside = -1, Fixed = 0, Update = 1, Coroutines = 2, Late = 3, EndOfFrame = 4;
		internal static int phase = Outside;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>> ();
		static DateTime startWall = StartClock ();
		static bool paused;

		public static event Action Tick;

		public static bool IsPaused { get { return paused; } }

		public static DateTime Now { get { return startWall.AddSeconds (Time.realD); } }

		public static void RunFrame ()
		{
			Time.BeginFrame ();
			int frame = Time.frameCount;
			phase = Update;
			RunStarts ();
			phase = Fixed;
			while (Time.fixedDeltaTime > 0f && Time.fixedD + Time.fixedDeltaTime <= Time.timeD + 1e-6) {
				Time.inFixed = true;
				Time.fixedD += Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in behaviours.ToArray ())
					if (mb.started && mb.enableSent && !mb.destroyed) Messages.Send (mb, "FixedUpdate");
				ResumeCoroutines (Fixed, frame);
				Time.inFixed = false;
			}
			phase = Update;
			RunStarts ();
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.started && mb.enableSent && !mb.destroyed) Messages.Send (mb, "Update");
			phase = Coroutines;
			ResumeCoroutines (Coroutines, frame);
			RunInvokes ();
			if (Tick != null) {
				try { Tick (); } catch (Exception e) { Debug.LogException (e); }
			}
			phase = Late;
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.started && mb.enableSent && !mb.destroyed) Messages.Send (mb, "LateUpdate");
			phase = EndOfFrame;
			ResumeCoroutines (EndOfFrame, frame);
			RunDestroys ();
			coroutines.RemoveAll (c => c.done);
			behaviours.RemoveAll (b => b.destroyed);
			objects.RemoveAll (o => o.destroyed);
			Input.EndFrame ();
			Time.frameCount++;
			phase = Outside;
		}

		public static void Wait (float seconds)
		{
			if (paused) {
				Time.realD += seconds;
				return;
			}
			int frames = (int)Math.Ceiling (seconds / FrameStep - 1e-4);
			for (int i = 0; i < frames; i++) RunFrame ();
		}

		public static void Pause ()
		{
			if (paused) return;
			paused = true;
			SaveClock ();
			Broadcast ("OnApplicationPause", true);
		}

		public static void Resume ()
		{
			if (!paused) return;
			paused = false;
			Broadcast ("OnApplicationPause", false);
		}

		public static void Quit ()
		{
			SaveClock ();
			Broadcast ("OnApplicationQuit");
			DestroyAll ();
		}

		/// <summary>"Root/Child/Leaf"; a name that several siblings share gets its index among them, as "Room(Clone)[2]".</summary>
		public static string PathOf (Transform t)
		{
			if (t == null) return "";
			List<Transform> same = Siblings (t.parent).FindAll (s => s.name == t.name);
			string name = same.Count > 1 ? t.name + "[" + same.IndexOf (t) + "]" : t.name;
			return t.parent == null ? name : PathOf (t.parent) + "/" + name;
		}

		/// <summary>The active object at a path that PathOf gives, or null.</summary>
		public static GameObject FindByPath (string path)
		{
			Transform t = null;
			foreach (string part in path.Split ('/')) {
				string name = part;
				int index = -1, open = part.LastIndexOf ('[');
				if (open > 0 && part.EndsWith ("]") && int.TryParse (part.Substring (open + 1, part.Length - open - 2), out index)) name = part.Substring (0, open);
				List<Transform> same = Siblings (t).FindAll (s => s.name == name);
				if (index < 0) same = same.FindAll (s => s.gameObject.activeInHierarchy);
				t = index < 0 ? (same.Count > 0 ? same[0] : null) : (index < same.Count ? same[index] : null);
				if (t == null) return null;
			}
			return t.gameObject.activeInHierarchy ? t.gameObject : null;
		}

		static List<Transform> Siblings (Transform parent)
		{
			if (parent != null) return new List<Transform> (parent.children);
			var roots = new List<Transform> ();
			foreach (GameObject go in LiveObjects ()) if (go.transform.parent == null) roots.Add (go.transform);
			return roots;
		}

		public static void Reset ()
		{
			DestroyAll ();
			objects.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			pendingDestroy.Clear ();
			Time.Reset ();
			Input.EndFrame ();
			Resources.ClearCache ();
			paused = false;
			phase = Outside;
			startWall = StartClock ();
		}

		// A device's clock never runs backward: a run starts at the later of the machine's clock and the one saved
		// when the last run on this data folder paused or quit, so a `wait` carries over a restart.
		static string ClockFile { get { return Path.Combine (Application.persistentDataPath, "clock.txt"); } }

		static DateTime StartClock ()
		{
			long saved;
			DateTime now = DateTime.Now;
			if (File.Exists (ClockFile) && long.TryParse (File.ReadAllText (ClockFile), out saved) && saved > now.Ticks) return new DateTime (saved, DateTimeKind.Local);
			return now;
		}

		static void SaveClock ()
		{
			File.WriteAllText (ClockFile, Now.Ticks.ToString ());
		}

		static void DestroyAll ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && !go.asset && go.transform.parent == null) DestroyNow (go);
		}

		static void Broadcast (string message, params object[] args)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Messages.Send (mb, message, args);
		}

		// ---- scene bookkeeping used by the engine types ----

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static IEnumerable<GameObject> LiveObjects ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy) yield return go;
		}

		internal static IEnumerable<Component> LiveComponents (Type type)
		{
			foreach (GameObject go in LiveObjects ())
				foreach (Component c in go.components.ToArray ())
					if (type.IsInstanceOfType (c) && !c.destroyed) yield return c;
		}

		internal static void ComponentAdded (Component c)
		{
			if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake (mb);
		}

		internal static void EnabledChanged (MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabledFlag) Wake (mb);
			else Sleep (mb, false);
		}

		// The object's active-in-hierarchy state turned to `now`: wake or put to sleep its scripts and its children's.
		internal static void ActivationChanged (GameObject go, bool now)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (go.activeInHierarchy != now) return;
				if (c is MonoBehaviour mb && !mb.destroyed) {
					if (now) Wake (mb);
					else Sleep (mb, true);
				}
			}
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelfFlag && !child.gameObject.destroyed) ActivationChanged (child.gameObject, now);
		}

		static void Wake (MonoBehaviour mb)
		{
			if (!mb.awoken) {
				mb.awoken = true;
				Messages.Send (mb, "Awake");
			}
			if (mb.enabledFlag && !mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy) {
				mb.enableSent = true;
				Messages.Send (mb, "OnEnable");
			}
		}

		static void Sleep (MonoBehaviour mb, bool stopCoroutines)
		{
			if (stopCoroutines) mb.StopAllCoroutines ();
			if (mb.enableSent) {
				mb.enableSent = false;
				Messages.Send (mb, "OnDisable");
			}
		}

		static void RunStarts ()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray ()) {
				if (mb.started || !mb.enableSent || mb.destroyed) continue;
				mb.started = true;
				if (Messages.Send (mb, "Start") is System.Collections.IEnumerator routine) mb.StartCoroutine (routine);
			}
		}

		static void ResumeCoroutines (int which, int frame)
		{
			// Repeats while any resumed: a routine that finishes releases the one waiting on it in the same frame.
			bool any = true;
			while (any) {
				any = false;
				foreach (Coroutine c in coroutines.ToArray ())
					if (c.Ready (which, frame)) {
						c.Step ();
						any = true;
					}
			}
		}

		static void RunInvokes ()
		{
			foreach (MonoBehaviour mb in behaviours.ToArray ()) {
				foreach (MonoBehaviour.InvokeEntry e in mb.invokes.ToArray ()) {
					if (mb.destroyed || Time.timeD < e.due - 1e-6 || !mb.invokes.Contains (e)) continue;
					if (e.repeat < 0f) mb.invokes.Remove (e);
					else e.due += Math.Max (e.repeat, 1e-4f);
					// Unity logs this message as an error; here it only goes to the console.
					if (Messages.Find (mb.GetType (), e.method) == null) Console.WriteLine ("Trying to Invoke method: " + mb.GetType ().Name + "." + e.method + " couldn't be called.");
					else Messages.Send (mb, e.method);
				}
			}
		}

		internal static void QueueDestroy (Object obj, float delay)
		{
			pendingDestroy.Add (new KeyValuePair<Object, double> (obj, Time.timeD + delay));
		}

		static void RunDestroys ()
		{
			bool any = true;
			while (any) {
				any = false;
				foreach (var p in pendingDestroy.ToArray ()) {
					if (p.Value > Time.timeD + 1e-6) continue;
					pendingDestroy.Remove (p);
					DestroyNow (p.Key);
					any = true;
				}
			}
		}

		internal static void DestroyNow (Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go) {
				DisableTree (go);
				DestroyTree (go);
				Transform t = go.transform;
				if (t.parent != null) t.parent.children.Remove (t);
			} else if (o is MonoBehaviour mb) {
				Sleep (mb, true);
				if (mb.awoken) Messages.Send (mb, "OnDestroy");
				Kill (mb);
			} else if (o is Component c) {
				// Destroying a Transform is silently ignored here; Unity also refuses it but logs
				// an error saying to destroy the GameObject instead.
				if (c is Transform) return;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				// Any other object, a ScriptableObject among them, is only flagged here and gets
				// no OnDisable or OnDestroy, both of which Unity sends to a destroyed
				// ScriptableObject.
				o.destroyed = true;
			}
		}

		static void DisableTree (GameObject go)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && !mb.destroyed) Sleep (mb, true);
			foreach (Transform child in go.transform.children.ToArray ()) DisableTree (child.gameObject);
		}

		static void DestroyTree (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour mb && !mb.destroyed) {
					if (mb.awoken) Messages.Send (mb, "OnDestroy");
					Kill (mb);
				} else {
					c.destroyed = true;
				}
			}
			foreach (Transform child in go.transform.children.ToArray ()) DestroyTree (child.gameObject);
			go.destroyed = true;
		}

		static void Kill (MonoBehaviour mb)
		{
			mb.StopAllCoroutines ();
			mb.invokes.Clear ();
			mb.destroyed = true;
			if (mb.gameObject != null && !mb.gameObject.destroyed) mb.gameObject.components.Remove (mb);
		}
	}
}
