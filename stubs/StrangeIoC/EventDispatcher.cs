// Stand-in for StrangeIoC: the event dispatcher (listeners by event key, with or without an IEvent argument).
using System;
using System.Collections.Generic;

namespace strange.extensions.dispatcher.api
{
	using strange.extensions.dispatcher.eventdispatcher.api;

	/// <summary>
	/// Dispatch, and the listener calls that take an IEvent. The parameterless ones sit in
	/// IEventDispatcher, which derives from this: C# then prefers them when both fit, so a
	/// `delegate { ... }` listener is taken as an EmptyCallback instead of being ambiguous.
	/// </summary>
	public interface IDispatcher
	{
		void Dispatch (object eventType);

		void Dispatch (object eventType, object data);

		void AddListener (object evt, EventCallback callback);

		void RemoveListener (object evt, EventCallback callback);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.api
{
	using strange.extensions.dispatcher.api;

	public delegate void EventCallback (IEvent payload);

	public delegate void EmptyCallback ();

	/// <summary>What an EventCallback receives: the dispatched key and its data (null if none).</summary>
	public interface IEvent
	{
		object type { get; set; }

		object data { get; set; }
	}

	public interface IEventDispatcher : IDispatcher
	{
		void AddListener (object evt, EmptyCallback callback);

		void RemoveListener (object evt, EmptyCallback callback);

		bool HasListener (object evt, EmptyCallback callback);
	}
}

namespace strange.extensions.dispatcher.eventdispatcher.impl
{
	using strange.extensions.dispatcher.eventdispatcher.api;

	public class DispatchedEvent : IEvent
	{
		public DispatchedEvent (object type, object data)
		{
			this.type = type;
			this.data = data;
		}

		public object type { get; set; }

		public object data { get; set; }
	}

	/// <summary>
	/// Keeps listeners per event key (keys compare by value, so boxed enum values match). Adding
	/// the same callback twice registers it twice; removing matches target and method and takes
	/// out one registration.
	/// </summary>
	public class EventDispatcher : IEventDispatcher
	{
		readonly Dictionary<object, List<Delegate>> listeners = new Dictionary<object, List<Delegate>> ();

		public void AddListener (object evt, EventCallback callback)
		{
			Add (evt, callback);
		}

		public void AddListener (object evt, EmptyCallback callback)
		{
			Add (evt, callback);
		}

		public void RemoveListener (object evt, EventCallback callback)
		{
			Remove (evt, callback);
		}

		public void RemoveListener (object evt, EmptyCallback callback)
		{
			Remove (evt, callback);
		}

		public bool HasListener (object evt, EmptyCallback callback)
		{
			return IndexOf (evt, callback) >= 0;
		}

		public void Dispatch (object eventType)
		{
			Dispatch (eventType, null);
		}

		/// <summary>
		/// Calls the key's listeners in the order they were added. A listener removed by an earlier
		/// one during this dispatch is not called; one added during it waits for the next dispatch.
		/// </summary>
		public void Dispatch (object eventType, object data)
		{
			List<Delegate> list;
			if (eventType == null || !listeners.TryGetValue (eventType, out list) || list.Count == 0)
				return;
			IEvent evt = new DispatchedEvent (eventType, data);
			foreach (Delegate callback in list.ToArray ()) {
				if (!list.Exists (d => ReferenceEquals (d, callback)))
					continue;
				EventCallback eventCallback = callback as EventCallback;
				if (eventCallback != null)
					eventCallback (evt);
				else
					((EmptyCallback)callback) ();
			}
		}

		void Add (object evt, Delegate callback)
		{
			if (callback == null)
				return;
			List<Delegate> list;
			if (!listeners.TryGetValue (evt, out list)) {
				list = new List<Delegate> ();
				listeners [evt] = list;
			}
			list.Add (callback);
		}

		void Remove (object evt, Delegate callback)
		{
			int index = IndexOf (evt, callback);
			if (index >= 0)
				listeners [evt].RemoveAt (index);
		}

		int IndexOf (object evt, Delegate callback)
		{
			List<Delegate> list;
			if (callback == null || !listeners.TryGetValue (evt, out list))
				return -1;
			for (int i = 0; i < list.Count; i++) {
				if (list [i].GetType () == callback.GetType () && list [i].Target == callback.Target && list [i].Method == callback.Method)
					return i;
			}
			return -1;
		}
	}
}
