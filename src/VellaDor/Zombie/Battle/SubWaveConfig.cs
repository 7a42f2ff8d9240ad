using System;
using System.Collections.Generic;

namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// The zombies of one sub-wave, one element each, in spawn order.
	/// </summary>
	[Serializable]
	public class SubWaveConfig
	{
		public List<SubWaveElement> SubWaveElementCollection = new List<SubWaveElement> ();

		public int TotalZombieType { get { return SubWaveElementCollection.Count; } }
	}
}
