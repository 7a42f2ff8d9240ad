// Stand-in for StrangeIoC: signals (Signal and Signal<T1..T4>: AddListener, AddOnce, RemoveListener, Dispatch).
using System;
using System.Collections.Generic;

namespace strange.extensions.signal.api
{
	/// <summary>
	/// Untyped view of a signal, used by the signal command binder: it listens to the payload as
	/// an object array and reads the payload's declared types.
	/// </summary>
	public interface IBaseSignal
	{
		void AddListener (Action<IBaseSignal, object[]> callback);

		void RemoveListener (Action<IBaseSignal, object[]> callback);

		Type[] GetTypes ();
	}
}

namespace strange.extensions.signal.impl
{
	using strange.extensions.signal.api;

	/// <summary>
	/// Listeners run in the order they were added; a once-listener is dropped before it runs. A
	/// listener removed during a dispatch, before its turn, is not called.
	/// </summary>
	public abstract class BaseSignal : IBaseSignal
	{
		sealed class Entry
		{
			public Delegate callback;
			public bool once;
			public bool untyped;
		}

		readonly List<Entry> entries = new List<Entry> ();

		protected abstract Type[] PayloadTypes { get; }

		Type[] IBaseSignal.GetTypes ()
		{
			return PayloadTypes;
		}

		void IBaseSignal.AddListener (Action<IBaseSignal, object[]> callback)
		{
			entries.Add (new Entry { callback = callback, untyped = true });
		}

		void IBaseSignal.RemoveListener (Action<IBaseSignal, object[]> callback)
		{
			entries.RemoveAll (e => e.untyped && e.callback.Equals (callback));
		}

		/// <summary>
		/// Here the same callback added twice is kept twice and runs twice. StrangeIoC's Signal
		/// adds a callback only once.
		/// </summary>
		protected void Add (Delegate callback, bool once)
		{
			if (callback != null)
				entries.Add (new Entry { callback = callback, once = once });
		}

		protected void Remove (Delegate callback)
		{
			int index = entries.FindIndex (e => !e.untyped && e.callback.Equals (callback));
			if (index >= 0)
				entries.RemoveAt (index);
		}

		protected void Fire (object[] payload, Action<Delegate> invoke)
		{
			foreach (Entry entry in entries.ToArray ()) {
				if (!entries.Contains (entry))
					continue;
				if (entry.once)
					entries.Remove (entry);
				if (entry.untyped)
					((Action<IBaseSignal, object[]>)entry.callback) (this, payload);
				else
					invoke (entry.callback);
			}
		}
	}

	public class Signal : BaseSignal
	{
		protected override Type[] PayloadTypes { get { return Type.EmptyTypes; } }

		public void AddListener (Action callback)
		{
			Add (callback, false);
		}

		public void AddOnce (Action callback)
		{
			Add (callback, true);
		}

		public void RemoveListener (Action callback)
		{
			Remove (callback);
		}

		public void Dispatch ()
		{
			Fire (new object[0], d => ((Action)d) ());
		}
	}

	public class Signal<T> : BaseSignal
	{
		protected override Type[] PayloadTypes { get { return new[] { typeof (T) }; } }

		public void AddListener (Action<T> callback)
		{
			Add (callback, false);
		}

		public void AddOnce (Action<T> callback)
		{
			Add (callback, true);
		}

		public void RemoveListener (Action<T> callback)
		{
			Remove (callback);
		}

		public void Dispatch (T type1)
		{
			Fire (new object[] { type1 }, d => ((Action<T>)d) (type1));
		}
	}

	public class Signal<T, U> : BaseSignal
	{
		protected override Type[] PayloadTypes { get { return new[] { typeof (T), typeof (U) }; } }

		public void AddListener (Action<T, U> callback)
		{
			Add (callback, false);
		}

		public void AddOnce (Action<T, U> callback)
		{
			Add (callback, true);
		}

		public void RemoveListener (Action<T, U> callback)
		{
			Remove (callback);
		}

		public void Dispatch (T type1, U type2)
		{
			Fire (new object[] { type1, type2 }, d => ((Action<T, U>)d) (type1, type2));
		}
	}

	public class Signal<T, U, V> : BaseSignal
	{
		protected override Type[] PayloadTypes { get { return new[] { typeof (T), typeof (U), typeof (V) }; } }

		public void AddListener (Action<T, U, V> callback)
		{
			Add (callback, false);
		}

		public void AddOnce (Action<T, U, V> callback)
		{
			Add (callback, true);
		}

		public void RemoveListener (Action<T, U, V> callback)
		{
			Remove (callback);
		}

		public void Dispatch (T type1, U type2, V type3)
		{
			Fire (new object[] { type1, type2, type3 }, d => ((Action<T, U, V>)d) (type1, type2, type3));
		}
	}

	public class Signal<T, U, V, W> : BaseSignal
	{
		protected override Type[] PayloadTypes { get { return new[] { typeof (T), typeof (U), typeof (V), typeof (W) }; } }

		public void AddListener (Action<T, U, V, W> callback)
		{
			Add (callback, false);
		}

		public void AddOnce (Action<T, U, V, W> callback)
		{
			Add (callback, true);
		}

		public void RemoveListener (Action<T, U, V, W> callback)
		{
			Remove (callback);
		}

		public void Dispatch (T type1, U type2, V type3, W type4)
		{
			Fire (new object[] { type1, type2, type3, type4 }, d => ((Action<T, U, V, W>)d) (type1, type2, type3, type4));
		}
	}
}
