namespace VellaDor.Zombie.UI
{
	/// <summary>
	/// The statistics block of the player info popup, with its privacy, terms and name buttons.
	/// </summary>
	[System.Serializable]
	public class StatsView
	{
		public tk2dTextMesh lbLevel;
		public tk2dTextMesh lbLevelName;
		public tk2dTextMesh lbName;
		public tk2dTextMesh lbCarDistance;
		public tk2dTextMesh lbCarLevel;
		public tk2dTextMesh lbLifeTimeGas;
		public tk2dTextMesh lbSessionEarning;
		public tk2dTextMesh lbLifeTimeZombiesKilled;
		public tk2dTextMesh lbTotalSurvivor;
		public tk2dTextMesh lbTapLevel;
		public tk2dTextMesh lbTapProfit;
		public tk2dTextMesh lbTotalSurvivorProfitBonus;
		public tk2dTextMesh lbSurvivorProfitBonus;

		public tk2dUIItem btnPravicy;
		public tk2dUIItem btnTos;
		public tk2dUIItem btnName;
	}
}
