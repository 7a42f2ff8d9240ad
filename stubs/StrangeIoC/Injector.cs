// Stand-in for StrangeIoC: the injection binder (bindings by type and name, values, singletons, cross-context sharing, property injection).
using System;
using System.Collections.Generic;
using System.Reflection;
using strange.framework.api;

namespace strange.extensions.injector.api
{
	public interface IInjectionBinder : IInstanceProvider
	{
		IInjectionBinding Bind<T> ();

		void Unbind<T> ();
	}

	/// <summary>
	/// Every call returns the same binding, so the options chain in any order.
	/// </summary>
	public interface IInjectionBinding
	{
		/// <summary>Adds a further key: both keys then share this one binding (and its singleton).</summary>
		IInjectionBinding Bind<T> ();

		IInjectionBinding To<T> ();

		IInjectionBinding ToValue (object value);

		IInjectionBinding ToSingleton ();

		IInjectionBinding ToName (object name);

		/// <summary>Makes the binding visible to every context that shares this context's cross-context binder.</summary>
		IInjectionBinding CrossContext ();
	}
}

namespace strange.extensions.injector.impl
{
	using strange.extensions.injector.api;

	public class InjectionException : Exception
	{
		public InjectionException (string message) : base (message)
		{
		}
	}

	public class InjectionBinding : IInjectionBinding
	{
		readonly InjectionBinder binder;
		internal readonly List<Type> keys = new List<Type> ();
		internal object name;
		Type concrete;
		object value;
		bool hasValue;
		bool valueInjected;
		bool singleton;

		internal InjectionBinding (InjectionBinder binder)
		{
			this.binder = binder;
		}

		public IInjectionBinding Bind<T> ()
		{
			keys.Add (typeof (T));
			return this;
		}

		public IInjectionBinding To<T> ()
		{
			concrete = typeof (T);
			return this;
		}

		public IInjectionBinding ToValue (object value)
		{
			this.value = value;
			hasValue = true;
			valueInjected = false;
			return this;
		}

		public IInjectionBinding ToSingleton ()
		{
			singleton = true;
			return this;
		}

		public IInjectionBinding ToName (object name)
		{
			this.name = name;
			return this;
		}

		public IInjectionBinding CrossContext ()
		{
			binder.MoveToCrossContext (this);
			return this;
		}

		internal bool Matches (Type key, object name)
		{
			return keys.Contains (key) && Equals (this.name, name);
		}

		/// <summary>
		/// A value is injected the first time it is handed out; a singleton is made (and injected)
		/// the first time it is asked for; anything else is a new injected instance on each request.
		/// The requesting binder injects, so a cross-context binding is filled from the context that
		/// first asks for it.
		/// </summary>
		internal object Resolve (InjectionBinder injector)
		{
			if (hasValue) {
				if (!valueInjected) {
					valueInjected = true;
					if (value != null)
						injector.Inject (value);
				}
				return value;
			}
			Type type = concrete ?? keys [0];
			if (type.IsAbstract || type.IsInterface)
				throw new InjectionException ("Binding for " + keys [0] + " names no concrete type to make (" + type + ")");
			object instance = Activator.CreateInstance (type, true);
			if (singleton) {
				// Stored before injection, so a dependency cycle gets this instance instead of
				// making a second one.
				value = instance;
				hasValue = true;
				valueInjected = true;
			}
			injector.Inject (instance);
			return instance;
		}
	}

	public class InjectionBinder : IInjectionBinder
	{
		internal readonly List<InjectionBinding> bindings = new List<InjectionBinding> ();

		/// <summary>
		/// Binder that holds the CrossContext bindings, shared by every context built while the
		/// first one lives. Looked up after this binder's own bindings.
		/// </summary>
		internal InjectionBinder CrossContextBinder { get; set; }

		public IInjectionBinding Bind<T> ()
		{
			return Bind (typeof (T));
		}

		internal InjectionBinding Bind (Type key)
		{
			InjectionBinding binding = new InjectionBinding (this);
			binding.keys.Add (key);
			bindings.Add (binding);
			return binding;
		}

		/// <summary>
		/// Drops the key from this binder's own unnamed bindings; a binding left without keys goes.
		/// </summary>
		public void Unbind<T> ()
		{
			for (int i = bindings.Count - 1; i >= 0; i--) {
				InjectionBinding binding = bindings [i];
				if (binding.name != null)
					continue;
				binding.keys.Remove (typeof (T));
				if (binding.keys.Count == 0)
					bindings.RemoveAt (i);
			}
		}

		public T GetInstance<T> ()
		{
			return (T)GetInstance (typeof (T));
		}

		public object GetInstance (Type key)
		{
			return GetInstance (key, null);
		}

		public object GetInstance (Type key, object name)
		{
			InjectionBinding binding = FindBinding (key, name);
			if (binding == null)
				throw new InjectionException ("No binding for " + key + (name == null ? "" : " named " + name));
			return binding.Resolve (this);
		}

		internal InjectionBinding FindBinding (Type key, object name)
		{
			InjectionBinding binding = Find (bindings, key, name);
			if (binding == null && CrossContextBinder != null && CrossContextBinder != this)
				binding = Find (CrossContextBinder.bindings, key, name);
			return binding;
		}

		// Two bindings for the same key and name in one binder are a conflict: neither is chosen.
		static InjectionBinding Find (List<InjectionBinding> list, Type key, object name)
		{
			InjectionBinding found = null;
			foreach (InjectionBinding binding in list) {
				if (!binding.Matches (key, name))
					continue;
				if (found != null)
					throw new InjectionException ("Binding conflict: " + key + (name == null ? "" : " named " + name) + " is bound twice");
				found = binding;
			}
			return found;
		}

		internal void MoveToCrossContext (InjectionBinding binding)
		{
			if (CrossContextBinder == null || CrossContextBinder == this)
				return;
			bindings.Remove (binding);
			if (!CrossContextBinder.bindings.Contains (binding))
				CrossContextBinder.bindings.Add (binding);
		}

		public object Inject (object target)
		{
			return Inject (target, null);
		}

		/// <summary>
		/// Fills every public [Inject] property of the target, then runs its [PostConstruct]
		/// methods. An unnamed property whose type is a key of <paramref name="extras"/> takes that
		/// value instead of a binding (signal payloads, a mediator's view).
		/// </summary>
		public object Inject (object target, IDictionary<Type, object> extras)
		{
			Type type = target.GetType ();
			foreach (PropertyInfo property in type.GetProperties (BindingFlags.Instance | BindingFlags.Public)) {
				Inject attribute = (Inject)Attribute.GetCustomAttribute (property, typeof (Inject), true);
				if (attribute == null || !property.CanWrite)
					continue;
				object value;
				if (attribute.name != null || extras == null || !extras.TryGetValue (property.PropertyType, out value)) {
					try {
						value = GetInstance (property.PropertyType, attribute.name);
					} catch (InjectionException e) {
						throw new InjectionException (type + "." + property.Name + ": " + e.Message);
					}
				}
				property.SetValue (target, value, null);
			}
			foreach (MethodInfo method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
				if (method.GetParameters ().Length == 0 && Attribute.IsDefined (method, typeof (PostConstruct), true))
					method.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			return target;
		}
	}
}
