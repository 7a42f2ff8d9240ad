// Stand-in for StrangeIoC: views and mediators (a view registers with its context, which injects it and adds its bound mediators).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace strange.extensions.mediation.api
{
	public interface IView
	{
	}

	public interface IMediationBinder
	{
		IMediationBinding Bind<T> ();
	}

	public interface IMediationBinding
	{
		IMediationBinding ToMediator<T> ();
	}
}

namespace strange.extensions.mediation.impl
{
	using strange.extensions.context.api;
	using strange.extensions.context.impl;
	using strange.extensions.dispatcher.eventdispatcher.api;
	using strange.extensions.injector.api;
	using strange.extensions.injector.impl;
	using strange.extensions.mediation.api;

	/// <summary>
	/// Registers with a context when it awakes: the context of the nearest ContextView on its own
	/// object or above it, or firstContext when there is none above it. If that ContextView has no
	/// context yet (or there is no context at all), it tries again in Start. A context that launches
	/// registers the views already under its view, inactive ones too, so a view registers once.
	/// Registration injects the view and gives it its mediators; destroying it removes them.
	/// </summary>
	public class View : MonoBehaviour, IView
	{
		[NonSerialized]
		IContext registeredContext;

		protected virtual void Awake ()
		{
			if (registeredContext == null)
				RegisterWithContext ();
		}

		protected virtual void Start ()
		{
			if (registeredContext == null)
				RegisterWithContext ();
		}

		protected virtual void OnDestroy ()
		{
			if (registeredContext != null) {
				IContext context = registeredContext;
				registeredContext = null;
				context.RemoveView (this);
			}
		}

		/// <summary>Registers with context if this view has not registered yet and context is its own.</summary>
		internal void RegisterWith (IContext context)
		{
			if (registeredContext == null && FindContext () == context)
				RegisterWithContext ();
		}

		void RegisterWithContext ()
		{
			IContext context = FindContext ();
			if (context == null)
				return;
			registeredContext = context;
			context.AddView (this);
		}

		IContext FindContext ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				ContextView holder = t.GetComponent<ContextView> ();
				if (holder != null)
					return holder.context;
			}
			return MVCSContext.firstContext;
		}
	}

	/// <summary>A view with a dispatcher of its own for talking to its mediator.</summary>
	public class EventView : View
	{
		[Inject]
		public IEventDispatcher dispatcher { get; set; }
	}

	/// <summary>
	/// Added by the context to a registered view's object and injected (its [Inject] property of
	/// the view's type gets the view), then OnRegister runs. OnRemove runs when the
	/// view is destroyed.
	/// </summary>
	public class Mediator : MonoBehaviour
	{
		public virtual void OnRegister ()
		{
		}

		public virtual void OnRemove ()
		{
		}
	}

	/// <summary>A mediator with the context's dispatcher.</summary>
	public class EventMediator : Mediator
	{
		[Inject (ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }
	}

	public class MediationBinding : IMediationBinding
	{
		internal readonly List<Type> mediators = new List<Type> ();

		public IMediationBinding ToMediator<T> ()
		{
			mediators.Add (typeof (T));
			return this;
		}
	}

	/// <summary>
	/// Maps a view type (exactly, not its base types) to the mediators each of its instances gets.
	/// </summary>
	public class MediationBinder : IMediationBinder
	{
		readonly Dictionary<Type, MediationBinding> bindings = new Dictionary<Type, MediationBinding> ();
		readonly Dictionary<View, List<Mediator>> mediated = new Dictionary<View, List<Mediator>> (ReferenceEqualityComparer.Instance);

		[Inject]
		public IInjectionBinder injectionBinder { get; set; }

		public IMediationBinding Bind<T> ()
		{
			MediationBinding binding;
			if (!bindings.TryGetValue (typeof (T), out binding)) {
				binding = new MediationBinding ();
				bindings [typeof (T)] = binding;
			}
			return binding;
		}

		internal void Register (View view)
		{
			MediationBinding binding;
			if (!bindings.TryGetValue (view.GetType (), out binding))
				return;
			Dictionary<Type, object> viewValue = new Dictionary<Type, object> ();
			viewValue [view.GetType ()] = view;
			List<Mediator> list;
			if (!mediated.TryGetValue (view, out list)) {
				list = new List<Mediator> ();
				mediated [view] = list;
			}
			foreach (Type type in binding.mediators) {
				Mediator mediator = (Mediator)view.gameObject.AddComponent (type, added => ((InjectionBinder)injectionBinder).Inject (added, viewValue));
				list.Add (mediator);
				mediator.OnRegister ();
			}
		}

		internal void Unregister (View view)
		{
			List<Mediator> list;
			if (!mediated.TryGetValue (view, out list))
				return;
			mediated.Remove (view);
			foreach (Mediator mediator in list)
				mediator.OnRemove ();
		}
	}
}
