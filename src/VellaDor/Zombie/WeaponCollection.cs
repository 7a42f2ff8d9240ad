/*
 * Holds weapons. The first instance built registers itself in ServiceLocator, and later ones leave
 * that entry alone. ToJson emits an array of each weapon's JSON in list order.
 */
using System.Collections.Generic;
using VellaDor.Utils;

namespace VellaDor.Zombie
{
	[System.Serializable]
	public class WeaponCollection
	{
		public List<WeaponData> data { get; set; }

		public WeaponCollection()
		{
			data = new List<WeaponData>();
			if (!ServiceLocator.IsSet<WeaponCollection>())
				ServiceLocator.Set<WeaponCollection>(this);
		}

		public JSONObject ToJson()
		{
			var result = new JSONObject();

			for (int i = 0; i < data.Count; i++) {
				result.Add(data[i].ToJson());
			}

			return result;
		}
	}
}
