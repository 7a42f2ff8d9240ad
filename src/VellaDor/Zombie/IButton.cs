/*
 * A button with a click signal, an enable flag, an Appear toggle and a read-only GameObject.
 */
using UnityEngine;

namespace VellaDor.Zombie
{
	public interface IButton
	{
		ButtonClickSignal clickSignal { get; set; }

		bool IsEnable { get; set; }

		void Appear(bool isOn);

		GameObject buttonObj { get;}
	}
}
