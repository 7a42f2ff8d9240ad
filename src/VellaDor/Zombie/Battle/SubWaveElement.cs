using System;

namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// One zombie of a sub-wave. A struct, so two elements with the same zombie and boss flag are
	/// equal, as the per-type counts of WaveConfig need.
	/// </summary>
	[Serializable]
	public struct SubWaveElement
	{
		public ZombieCodeName ZombieName;
		public bool IsBoss;

		public SubWaveElement (ZombieCodeName zombieName, bool isBoss)
		{
			ZombieName = zombieName;
			IsBoss = isBoss;
		}
	}
}
