/*
 * Holds active abilities. The first instance built registers itself in ServiceLocator, and later
 * instances do not replace it. ToJson emits an array of each element's JSON in list order.
 */
using System.Collections.Generic;
using VellaDor.Utils;

namespace VellaDor.Zombie
{
	[System.Serializable]
	public class ActiveAbilityCollection
	{
		
		public List<ActiveAbilityData> data { get; set; }

		public ActiveAbilityCollection()
		{
			data = new List<ActiveAbilityData>();
			if (!ServiceLocator.IsSet<ActiveAbilityCollection>())
				ServiceLocator.Set<ActiveAbilityCollection>(this);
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
