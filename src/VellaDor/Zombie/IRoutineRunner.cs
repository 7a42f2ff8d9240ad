/*
 * The same coroutine start and stop overloads as IBattleRoutineRunner, without StopAll or the
 * timed wait.
 */
using System.Collections;
using UnityEngine;

namespace VellaDor.Zombie
{
	public interface IRoutineRunner
	{
		Coroutine StartCoroutine(IEnumerator method);

		void StartCoroutine(string method);

		void StopCoroutine(string method);

		void StopCoroutine( IEnumerator routine );

		void StopCoroutine( Coroutine routine );
	}
}
