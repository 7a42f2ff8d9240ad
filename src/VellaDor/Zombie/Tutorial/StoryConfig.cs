using System.Collections.Generic;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// Every story of the tutorial, loaded from Resources/StoryConfig.
	/// </summary>
	[System.Serializable]
	public class StoryConfig
	{
		public List<Story> stories = new List<Story> ();

		public Story Find (StoryName name)
		{
			return stories.Find (e => e.name == name);
		}
	}
}
