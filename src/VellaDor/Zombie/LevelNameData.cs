using System.Collections.Generic;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Player titles from Data/LevelNameConfig, each by the level it starts at.
	/// </summary>
	public class LevelNameData
	{
		public SortedDictionary<int, string> Names;

		public LevelNameData ()
		{
			Names = new SortedDictionary<int, string> ();
		}

		/// <summary>
		/// The title of the highest starting level not above level, or "" below the first.
		/// </summary>
		public string ConvertToRealName (int level)
		{
			string result = string.Empty;
			foreach (var name in Names) {
				if (name.Key > level) {
					break;
				}
				result = name.Value;
			}
			return result;
		}
	}
}
