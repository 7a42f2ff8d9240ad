using System.Collections.Generic;

namespace VellaDor.Zombie.Tutorial
{
	/// <summary>
	/// One story of the tutorial: the lines the guide says, in order.
	/// </summary>
	[System.Serializable]
	public class Story
	{
		public StoryName name;

		public List<string> conversations = new List<string> ();
	}
}
