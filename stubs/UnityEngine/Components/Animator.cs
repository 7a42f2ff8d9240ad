// Stand-in for UnityEngine (engine): Animator, keeps the parameters it is given (no state machine runs)
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		// Kept outside the component, so a clone starts from the defaults, as the engine's clones do.
		static readonly ConditionalWeakTable<Animator, Dictionary<string, int>> s_Integers
			= new ConditionalWeakTable<Animator, Dictionary<string, int>> ();

		Dictionary<string, int> m_Integers { get { return s_Integers.GetOrCreateValue (this); } }

		public void SetInteger (string name, int value) { m_Integers [name] = value; }
	}
}
