using VellaDor.Database.Google;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Base of weapon and ability entries: the player's cards, level and equipped room over one
	/// raw data row of type T.
	/// </summary>
	[System.Serializable]
	public abstract class WeaponAndAbilityElement<T>
	{
		public abstract string Name { get; set; }

		public abstract int Cards { get; set; }

		public abstract int Level { get; set; }

		public abstract string image { get; set; }

		public abstract RarityType rarityType { get; set; }

		public abstract int roomIdEquip { get; set; }

		public abstract T Data { get; set; }
	}
}
