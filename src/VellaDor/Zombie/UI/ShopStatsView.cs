using System;

namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The shop's stats panel: its toolbox button opens the box popup (the blueprint notice before the
	/// ninth floor).
	/// </summary>
	[Serializable]
	public class ShopStatsView
	{
		public tk2dUIItem btnOpenToolBox;
	}
}
