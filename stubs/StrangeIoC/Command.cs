// Stand-in for StrangeIoC: commands and the command binders (signal to commands, in order or in sequence, once, pooled).
using System;
using System.Collections.Generic;

namespace strange.extensions.command.api
{
	public interface ICommandBinder
	{
		ICommandBinding Bind<T> ();
	}

	/// <summary>
	/// InSequence, Once and Pooled are flags of the whole binding, whatever their place in the chain.
	/// </summary>
	public interface ICommandBinding
	{
		ICommandBinding To<T> ();

		ICommandBinding InSequence ();

		ICommandBinding Once ();

		ICommandBinding Pooled ();
	}
}

namespace strange.extensions.command.impl
{
	using strange.extensions.command.api;
	using strange.extensions.injector.api;
	using strange.extensions.injector.impl;
	using strange.extensions.signal.api;

	/// <summary>
	/// A command is done when Execute returns, unless it called Retain: then it is done when it
	/// calls Release. In a sequence the next command starts only then.
	/// </summary>
	public class Command
	{
		internal bool retained;
		internal Action onFinish;

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		[Inject]
		public ICommandBinder commandBinder { get; set; }

		public virtual void Execute ()
		{
		}

		public void Retain ()
		{
			retained = true;
		}

		public void Release ()
		{
			retained = false;
			Action callback = onFinish;
			onFinish = null;
			if (callback != null)
				callback ();
		}
	}

	public class CommandBinding : ICommandBinding
	{
		internal readonly object key;
		internal readonly List<Type> commands = new List<Type> ();
		internal bool isSequence;
		internal bool isOnce;
		internal bool isPooled;

		internal CommandBinding (object key)
		{
			this.key = key;
		}

		public ICommandBinding To<T> ()
		{
			commands.Add (typeof (T));
			return this;
		}

		public ICommandBinding InSequence ()
		{
			isSequence = true;
			return this;
		}

		public ICommandBinding Once ()
		{
			isOnce = true;
			return this;
		}

		public ICommandBinding Pooled ()
		{
			isPooled = true;
			return this;
		}
	}

	/// <summary>
	/// Binds a key to commands and runs them when the key is triggered. Commands are made and
	/// injected by the context's injection binder; the trigger's payload fills the command's
	/// unnamed [Inject] properties of the payload's declared types.
	/// </summary>
	public class CommandBinder : ICommandBinder
	{
		protected readonly Dictionary<object, CommandBinding> bindings = new Dictionary<object, CommandBinding> ();
		readonly Dictionary<Type, Stack<Command>> pools = new Dictionary<Type, Stack<Command>> ();

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		/// <summary>A second Bind of the same key returns the existing binding.</summary>
		public ICommandBinding Bind<T> ()
		{
			return Bind (typeof (T));
		}

		protected virtual CommandBinding Bind (Type key)
		{
			CommandBinding binding;
			if (!bindings.TryGetValue (key, out binding)) {
				binding = new CommandBinding (key);
				bindings [key] = binding;
			}
			return binding;
		}

		protected virtual void Unbind (object key)
		{
			bindings.Remove (key);
		}

		protected void ReactTo (object key, IDictionary<Type, object> payload)
		{
			CommandBinding binding;
			if (!bindings.TryGetValue (key, out binding))
				return;
			if (binding.isOnce)
				Unbind (key);
			if (binding.isSequence) {
				RunFrom (binding, payload, 0);
			} else {
				foreach (Type type in binding.commands.ToArray ())
					Run (binding, type, payload, null);
			}
		}

		void RunFrom (CommandBinding binding, IDictionary<Type, object> payload, int index)
		{
			if (index >= binding.commands.Count)
				return;
			Run (binding, binding.commands [index], payload, delegate {
				RunFrom (binding, payload, index + 1);
			});
		}

		void Run (CommandBinding binding, Type type, IDictionary<Type, object> payload, Action next)
		{
			Command command = Take (binding, type, payload);
			Action finished = delegate {
				if (binding.isPooled)
					pools [type].Push (command);
				if (next != null)
					next ();
			};
			command.retained = false;
			command.onFinish = finished;
			command.Execute ();
			// Still ours and not retained: done now. (A Release inside Execute already finished it.)
			if (command.onFinish == finished && !command.retained)
				command.Release ();
		}

		Command Take (CommandBinding binding, Type type, IDictionary<Type, object> payload)
		{
			Command command = null;
			if (binding.isPooled) {
				Stack<Command> pool;
				if (!pools.TryGetValue (type, out pool)) {
					pool = new Stack<Command> ();
					pools [type] = pool;
				}
				if (pool.Count > 0)
					command = pool.Pop ();
			}
			if (command == null)
				command = (Command)Activator.CreateInstance (type, true);
			((InjectionBinder)injectionBinder).Inject (command, payload);
			return command;
		}
	}

	/// <summary>
	/// Binding a signal type also binds the signal as an injectable singleton (unless it is bound
	/// already) and listens to it: each dispatch runs the bound commands with its payload.
	/// </summary>
	public class SignalCommandBinder : CommandBinder
	{
		readonly Dictionary<object, KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>>> listeners = new Dictionary<object, KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>>> ();

		protected override CommandBinding Bind (Type key)
		{
			bool isNew = !bindings.ContainsKey (key);
			CommandBinding binding = base.Bind (key);
			if (isNew) {
				InjectionBinder binder = (InjectionBinder)injectionBinder;
				if (binder.FindBinding (key, null) == null)
					binder.Bind (key).ToSingleton ();
				IBaseSignal signal = (IBaseSignal)binder.GetInstance (key);
				Action<IBaseSignal, object[]> listener = delegate (IBaseSignal source, object[] args) {
					ReactTo (key, Payload (source, args));
				};
				signal.AddListener (listener);
				listeners [key] = new KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>> (signal, listener);
			}
			return binding;
		}

		protected override void Unbind (object key)
		{
			base.Unbind (key);
			KeyValuePair<IBaseSignal, Action<IBaseSignal, object[]>> listener;
			if (listeners.TryGetValue (key, out listener)) {
				listener.Key.RemoveListener (listener.Value);
				listeners.Remove (key);
			}
		}

		static IDictionary<Type, object> Payload (IBaseSignal signal, object[] args)
		{
			Type[] types = signal.GetTypes ();
			Dictionary<Type, object> payload = new Dictionary<Type, object> ();
			for (int i = 0; i < types.Length; i++) {
				if (payload.ContainsKey (types [i]))
					throw new InvalidOperationException (signal.GetType () + " carries two values of type " + types [i] + "; a command cannot tell them apart");
				payload [types [i]] = args [i];
			}
			return payload;
		}
	}
}
