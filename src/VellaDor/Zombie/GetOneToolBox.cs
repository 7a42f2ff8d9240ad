namespace VellaDor.Zombie
{
	/// <summary>
	/// A toolbox won by a bonus roll: the text shown for it and the roll's percentage.
	/// </summary>
	public class GetOneToolBox
	{
		public string name;
		public float rate;
	}
}
