using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Tap upgrades: ProfitBonus multiplies the gas a tap earns.
	/// </summary>
	[Serializable]
	public class TapBonus
	{
		public int Level;
		public float ProfitBonus;
		public int TotalTapSinceGameStart;

		public TapBonus ()
		{
			Level = 1;
			ProfitBonus = 1;
		}
	}
}
