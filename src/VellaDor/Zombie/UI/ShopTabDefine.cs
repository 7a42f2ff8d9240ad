namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// Shop tabs by their index in the shop's toggle group.
	/// </summary>
	public enum ShopTabDefine
	{
		GasUpgrade = 2,
		DiamondUpgrade = 3
	}
}
