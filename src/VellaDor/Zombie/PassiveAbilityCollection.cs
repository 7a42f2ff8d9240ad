/*
 * Holds passive abilities. The first instance built registers itself in ServiceLocator, and later
 * instances leave that entry alone. ToJson emits an array of each element's JSON in list order.
 */
using System.Collections.Generic;
using VellaDor.Utils;

namespace VellaDor.Zombie
{
	[System.Serializable]
	public class PassiveAbilityCollection
	{
		public List<PassiveAbilityData> data { get; set; }

		public PassiveAbilityCollection()
		{
			data = new List<PassiveAbilityData>();
			if (!ServiceLocator.IsSet<PassiveAbilityCollection>())
				ServiceLocator.Set<PassiveAbilityCollection>(this);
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
