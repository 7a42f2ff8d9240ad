/*
 * Mirrors the coroutine start and stop overloads of Unity's MonoBehaviour, and adds StopAll and an
 * enumerator that waits a number of seconds.
 */
using System.Collections;
using UnityEngine;

namespace VellaDor.Zombie.Battle
{
	public interface IBattleRoutineRunner
	{
		Coroutine StartCoroutine( IEnumerator method );

		void StartCoroutine( string method );

		void StopCoroutine( string method );

		void StopCoroutine( IEnumerator routine );

		void StopCoroutine( Coroutine routine );

        void StopAll();

		IEnumerator TimeScaleIndependentWaitForSeconds( float seconds );
	}
}
