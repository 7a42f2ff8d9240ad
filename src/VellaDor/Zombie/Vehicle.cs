using System;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The player's car; DistanceBonus scales the survivors a move-on collects.
	/// </summary>
	[Serializable]
	public class Vehicle
	{
		public string Name;
		public string DisplayName;
		public int Level;
		public float DistanceBonus;

		public Vehicle ()
		{
			Name = string.Empty;
			DisplayName = string.Empty;
			Level = 1;
			DistanceBonus = 1;
		}
	}
}
