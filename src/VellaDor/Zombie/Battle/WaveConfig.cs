using System;
using System.Collections.Generic;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.Battle
{
	/// <summary>
	/// One battle wave read from a wave sheet row. Each sheet cell is one zombie: its first letter,
	/// a to p, is its ZombieCodeName in enum order, and an upper-case letter makes it a boss.
	/// </summary>
	[Serializable]
	public class WaveConfig
	{
		public ChestType chestType;
		public float UpgradeFactor;
		public List<SubWaveConfig> SubWaveCollection = new List<SubWaveConfig> ();

		/// <summary>
		/// Each kind of zombie once, in order of first appearance.
		/// </summary>
		public List<SubWaveElement> zombieTypeList = new List<SubWaveElement> ();

		public WaveConfig () { }

		public WaveConfig (ChestType chest, float upgradeFactor, params string[][] subWaves)
		{
			chestType = chest;
			UpgradeFactor = upgradeFactor;
			foreach (var cells in subWaves) {
				if (cells == null || cells.Length == 0) {
					continue;
				}
				var subWave = new SubWaveConfig ();
				foreach (var cell in cells) {
					char letter = cell.Trim () [0];
					var element = new SubWaveElement ((ZombieCodeName)(char.ToLower (letter) - 'a'), char.IsUpper (letter));
					subWave.SubWaveElementCollection.Add (element);
					if (!zombieTypeList.Contains (element)) {
						zombieTypeList.Add (element);
					}
				}
				SubWaveCollection.Add (subWave);
			}
		}

		public int TotalSubWave { get { return SubWaveCollection.Count; } }

		public int TotalZombie {
			get {
				int total = 0;
				foreach (var subWave in SubWaveCollection) {
					total += subWave.TotalZombieType;
				}
				return total;
			}
		}

		/// <summary>
		/// How many of each kind of zombie the wave holds.
		/// </summary>
		public Dictionary<SubWaveElement, int> QuantityOfZombie ()
		{
			var result = new Dictionary<SubWaveElement, int> ();
			foreach (var subWave in SubWaveCollection) {
				foreach (var element in subWave.SubWaveElementCollection) {
					int count;
					result.TryGetValue (element, out count);
					result [element] = count + 1;
				}
			}
			return result;
		}
	}
}
