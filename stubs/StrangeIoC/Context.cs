// Stand-in for StrangeIoC: contexts (MVCSContext starting itself from its view, firstContext, cross-context sharing) and ContextView.
using System;
using System.Linq;
using UnityEngine;

namespace strange.extensions.context.api
{
	public interface IContext
	{
		/// <summary>Injects a view that registers with this context and gives it its mediators.</summary>
		void AddView (object view);

		/// <summary>Tells a destroyed view's mediators that they are removed.</summary>
		void RemoveView (object view);

		/// <summary>The context's view is gone.</summary>
		void OnRemove ();
	}

	/// <summary>Names of the bindings every context makes for itself.</summary>
	public enum ContextKeys
	{
		/// <summary>The context itself (IContext).</summary>
		CONTEXT,
		/// <summary>The GameObject of the context's view.</summary>
		CONTEXT_VIEW,
		/// <summary>The context's one IEventDispatcher.</summary>
		CONTEXT_DISPATCHER
	}
}

namespace strange.extensions.context.impl
{
	using strange.extensions.command.api;
	using strange.extensions.command.impl;
	using strange.extensions.context.api;
	using strange.extensions.dispatcher.eventdispatcher.api;
	using strange.extensions.dispatcher.eventdispatcher.impl;
	using strange.extensions.implicitBind.api;
	using strange.extensions.implicitBind.impl;
	using strange.extensions.injector.api;
	using strange.extensions.injector.impl;
	using strange.extensions.mediation.api;
	using strange.extensions.mediation.impl;

	/// <summary>
	/// Built with its view, a context starts itself in the constructor: addCoreComponents, the core
	/// binders are fetched, mapBindings, postBindings, Launch. The first context built is
	/// firstContext until its view is destroyed; every context built meanwhile shares its
	/// cross-context binder, so CrossContext bindings made in any of them are seen by all. After
	/// Launch, the views already under its view (inactive ones too) that have not registered do so.
	/// </summary>
	public class MVCSContext : IContext
	{
		public static IContext firstContext;

		public MVCSContext (MonoBehaviour view)
		{
			contextView = view;
			// Set now, not after the constructor returns, so views that awake while this context
			// launches already find it.
			ContextView holder = view as ContextView;
			if (holder != null)
				holder.context = this;

			InjectionBinder binder = new InjectionBinder ();
			MVCSContext first = firstContext as MVCSContext;
			if (first == null) {
				firstContext = this;
				binder.CrossContextBinder = new InjectionBinder ();
			} else {
				binder.CrossContextBinder = ((InjectionBinder)first.injectionBinder).CrossContextBinder;
			}
			injectionBinder = binder;

			addCoreComponents ();
			commandBinder = injectionBinder.GetInstance<ICommandBinder> ();
			mediationBinder = injectionBinder.GetInstance<IMediationBinder> ();
			implicitBinder = injectionBinder.GetInstance<IImplicitBinder> ();
			mapBindings ();
			postBindings ();
			Launch ();
			// Deepest first: a view's mediator may read its children's mediators as it registers.
			foreach (View existing in view.GetComponentsInChildren<View> (true).OrderByDescending (Depth))
				existing.RegisterWith (this);
		}

		static int Depth (View view)
		{
			int depth = 0;
			for (Transform t = view.transform; t.parent != null; t = t.parent)
				depth++;
			return depth;
		}

		public MonoBehaviour contextView { get; private set; }

		public IInjectionBinder injectionBinder { get; private set; }

		public ICommandBinder commandBinder { get; private set; }

		public IMediationBinder mediationBinder { get; private set; }

		public IImplicitBinder implicitBinder { get; private set; }

		protected virtual void addCoreComponents ()
		{
			injectionBinder.Bind<IInjectionBinder> ().ToValue (injectionBinder);
			injectionBinder.Bind<IContext> ().ToValue (this).ToName (ContextKeys.CONTEXT);
			injectionBinder.Bind<GameObject> ().ToValue (contextView.gameObject).ToName (ContextKeys.CONTEXT_VIEW);
			injectionBinder.Bind<IEventDispatcher> ().To<EventDispatcher> ().ToSingleton ().ToName (ContextKeys.CONTEXT_DISPATCHER);
			// Unnamed: each EventView gets a dispatcher of its own.
			injectionBinder.Bind<IEventDispatcher> ().To<EventDispatcher> ();
			injectionBinder.Bind<ICommandBinder> ().To<CommandBinder> ().ToSingleton ();
			injectionBinder.Bind<IMediationBinder> ().To<MediationBinder> ().ToSingleton ();
			injectionBinder.Bind<IImplicitBinder> ().To<ImplicitBinder> ().ToSingleton ();
		}

		protected virtual void mapBindings ()
		{
		}

		protected virtual void postBindings ()
		{
		}

		public virtual void Launch ()
		{
		}

		public void AddView (object view)
		{
			((InjectionBinder)injectionBinder).Inject (view);
			((MediationBinder)mediationBinder).Register ((View)view);
		}

		public void RemoveView (object view)
		{
			((MediationBinder)mediationBinder).Unregister ((View)view);
		}

		/// <summary>
		/// Once the first context's view is gone it is no longer first: the next context built
		/// becomes first, with a cross-context binder of its own.
		/// </summary>
		public void OnRemove ()
		{
			if (firstContext == this)
				firstContext = null;
		}
	}

	/// <summary>
	/// The root of a context's views. A subclass builds its context in Awake
	/// (`context = new SomeContext (this)`). Destroying it removes the context.
	/// </summary>
	public class ContextView : MonoBehaviour
	{
		public IContext context { get; set; }

		protected virtual void OnDestroy ()
		{
			if (context != null)
				context.OnRemove ();
		}
	}
}
