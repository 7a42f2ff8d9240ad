/*
 * Lets code that is not a MonoBehaviour run Unity coroutines. After injection, RoutineRunner
 * attaches an empty RoutineRunnerBehaviour to the context view and forwards each start and stop
 * call to it. It also registers itself with ServiceLocator under the RoutineRunner type.
 */
namespace VellaDor.Zombie
{
	using UnityEngine;
	using System.Collections;

    using VellaDor.Utils;
    using strange.extensions.context.api;
    using strange.extensions.context.impl;

    public class RoutineRunner : IRoutineRunner {

		public RoutineRunner() {}

		[Inject( ContextKeys.CONTEXT_VIEW )]
		public GameObject contextView { get; set; }

		private RoutineRunnerBehaviour mb;

		/// <summary>
		/// The coroutine methods rely on mb, which is set only here, so they must not be called
		/// before post-construction.
		/// </summary>
		[PostConstruct]
		public void PostConstruct ()
		{
			mb = contextView.AddComponent<RoutineRunnerBehaviour>();

            ServiceLocator.Set<RoutineRunner>( this );
		}

		public Coroutine StartCoroutine( IEnumerator routine )
		{
			return this.mb.StartCoroutine( routine );
		}

		public void StartCoroutine( string method )
		{
			this.mb.StartCoroutine( method );
		}

		public void StopCoroutine( string method )
		{
			this.mb.StopCoroutine( method );
		}

		public void StopCoroutine( IEnumerator routine )
		{
			// A null enumerator is ignored instead of being passed to Unity.
			if (routine != null)
			{
				this.mb.StopCoroutine( routine );
			}
		}

		public void StopCoroutine( Coroutine routine)
		{
			this.mb.StopCoroutine(routine);
		}
	}

    public class RoutineRunnerBehaviour : MonoBehaviour
    {
        
    }
}
