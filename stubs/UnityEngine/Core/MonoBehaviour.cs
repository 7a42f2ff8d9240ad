// Stand-in for UnityEngine: MonoBehaviour (script component: coroutines, Invoke by name; messages sent by EngineLoop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enableSent, started;
		internal readonly List<InvokeEntry> invokes = new List<InvokeEntry> ();

		internal sealed class InvokeEntry
		{
			public string method;
			public double due;
			public float repeat;   // < 0: once
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return StartCoroutine (routine, null); }

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }

		public Coroutine StartCoroutine (string methodName, object value)
		{
			MethodInfo m = Messages.Find (GetType (), methodName);
			if (m == null) {
				// This message and the one for an inactive object below only go to the console,
				// unlike Unity, which logs them as errors.
				Console.WriteLine ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] args = m.GetParameters ().Length == 1 ? new object[] { value } : null;
			return StartCoroutine ((IEnumerator)m.Invoke (this, args), methodName);
		}

		Coroutine StartCoroutine (IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (destroyed || !gameObject.activeInHierarchy) {
				Console.WriteLine ("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine (this, routine, methodName);
			EngineLoop.coroutines.Add (c);
			c.Step ();
			return c;
		}

		public void StopCoroutine (IEnumerator routine)
		{
			foreach (Coroutine c in EngineLoop.coroutines)
				if (c.owner == this && c.root == routine) c.Stop ();
		}

		public void StopCoroutine (Coroutine routine)
		{
			if (routine != null && routine.owner == this) routine.Stop ();
		}

		public void StopCoroutine (string methodName)
		{
			foreach (Coroutine c in EngineLoop.coroutines)
				if (c.owner == this && c.methodName == methodName) c.Stop ();
		}

		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in EngineLoop.coroutines)
				if (c.owner == this) c.Stop ();
		}

		public void Invoke (string methodName, float time)
		{
			invokes.Add (new InvokeEntry { method = methodName, due = Time.timeD + time, repeat = -1f });
		}

		public void CancelInvoke () { invokes.Clear (); }

		public void CancelInvoke (string methodName) { invokes.RemoveAll (e => e.method == methodName); }
	}
}
