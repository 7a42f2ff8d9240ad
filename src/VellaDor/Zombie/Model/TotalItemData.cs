namespace VellaDor.Zombie.Model
{
	/// <summary>
	/// The shop's items by payment: the Orginal lists hold every item, the others only those
	/// still on sale.
	/// </summary>
	public class TotalItemData
	{
		public ListItemData DiamondItemCollection { get; set; }
		public ListItemData GasItemCollection { get; set; }
		public ListItemData SurvivorItemCollection { get; set; }
		public ListItemData ChestItemCollection { get; set; }
		public ListItemData CarUpgradeItemCollection { get; set; }
		public ListItemData DiamondOrginalItemCollection { get; set; }
		public ListItemData GasOrginalItemCollection { get; set; }
		public ListItemData SurvivorOrginalItemCollection { get; set; }
		public ListItemData ChestOrginalItemCollection { get; set; }
	}
}
