// Stand-in for UnityEngine: Coroutine and the yield instructions a coroutine can wait on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator root;
		internal readonly string methodName;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal bool done;
		object wait;
		int waitFrame, waitPhase;
		double resumeAt;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			root = routine;
			this.methodName = methodName;
			stack.Push (routine);
		}

		internal void Stop () { done = true; stack.Clear (); }

		// Whether the wait is over at this point of the frame.
		internal bool Ready (int phase, int frame)
		{
			if (done) return false;
			bool later = frame > waitFrame || waitPhase == EngineLoop.Outside;
			if (wait is WaitForEndOfFrame) return phase == EngineLoop.EndOfFrame && (frame > waitFrame || waitPhase < EngineLoop.EndOfFrame);
			if (phase != EngineLoop.Coroutines || !later) return false;
			if (wait is Coroutine other) return other.done;
			if (wait is WaitForSeconds) return Time.timeD >= resumeAt - 1e-6;
			return true;
		}

		// Runs the routine up to its next yield (nested enumerators run inside it).
		internal void Step ()
		{
			while (!done && stack.Count > 0) {
				IEnumerator top = stack.Peek ();
				bool more;
				try {
					more = top.MoveNext ();
				} catch (Exception e) {
					Debug.LogException (e);
					Stop ();
					return;
				}
				if (done) return;
				if (!more) {
					stack.Pop ();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) {
					stack.Push (nested);
					continue;
				}
				wait = y;
				waitFrame = Time.frameCount;
				waitPhase = EngineLoop.phase;
				if (y is WaitForSeconds ws) resumeAt = Time.timeD + ws.seconds;
				return;
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext () { return keepWaiting; }
		public virtual void Reset () { }
	}
}
