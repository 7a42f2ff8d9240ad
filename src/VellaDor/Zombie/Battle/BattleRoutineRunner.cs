/*
 * Lets non-MonoBehaviour services such as BattleController run and stop coroutines. PostConstruct
 * adds a TimeScaleIndependentUpdate behaviour to the injected context view and registers the
 * runner in ServiceLocator, and every method forwards to that behaviour. PostConstruct must run
 * first, because the behaviour field is unset until then.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.context.api;
using VellaDor.Utilities;
using VellaDor.Utils;

namespace VellaDor.Zombie.Battle
{
    public class BattleRoutineRunnerBehaviour : TimeScaleIndependentUpdate
    {
        public override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
        }
    }

    public class BattleRoutineRunner : IBattleRoutineRunner
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }

        BattleRoutineRunnerBehaviour mb;

        [PostConstruct]
        public void PostConstruct()
        {
            mb = contextView.AddComponent<BattleRoutineRunnerBehaviour>();
            ServiceLocator.Set<IBattleRoutineRunner>(this);
        }

        public Coroutine StartCoroutine(IEnumerator method)
        {
            return mb.StartCoroutine(method);
        }

        /// <summary>
        /// Wraps the behaviour's wait in another iterator. The caller must yield it or start it as
        /// a coroutine; calling it alone runs nothing.
        /// </summary>
        public IEnumerator TimeScaleIndependentWaitForSeconds(float seconds)
        {
            yield return mb.TimeScaleIndependentWaitForSeconds(seconds);
        }


        /// <summary>
        /// Unity stops a coroutine by name only if it was started by name, so this pairs with the
        /// string StopCoroutine below.
        /// </summary>
        public void StartCoroutine(string method)
        {
            mb.StartCoroutine(method);
        }


        public void StopCoroutine(string method)
        {
            mb.StopCoroutine(method);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            mb.StopCoroutine(routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            mb.StopCoroutine(routine);
        }

        public void StopAll()
        {
            mb.StopAllCoroutines();
        }
    }
}
