/*
 * Fills the player-info stats panel from the player model. It formats levels, car and tap bonuses,
 * gas, kills and survivor bonuses, and shows a placeholder name when none is set.
 */
using UnityEngine;

using VellaDor.Zombie.UI;
using VellaDor.Zombie.Model;
using VellaDor.Big;

using VellaDor.Utils;

namespace VellaDor.Zombie.UI
{
	public class PlayerInfoPopupView : strange.extensions.mediation.impl.View
	{
		public StatsView stats;
		
		/// <summary>
		/// The "P0" format multiplies a fraction by 100 and shows it as a whole-number percent;
		/// with en-US formatting 0.25 shows as "25%".
		/// </summary>
		internal void SetStatsView (IPlayerData playerModel)
		{
			stats.lbLevel.text = playerModel.Detail.level.ToString ();
			stats.lbLevelName.text = ServiceLocator.Get<LevelNameData> ().ConvertToRealName (playerModel.Detail.level);
			
			stats.lbCarDistance.text = playerModel.Car.DistanceBonus.ToString("P0");
			stats.lbCarLevel.text = I2.Loc.ScriptLocalization.Get("TID_TEXT_LV") + playerModel.Car.Level.ToString();
			
			stats.lbLifeTimeGas.text = ZombieMath.ConvertToWackyString (playerModel.Detail.totalLifeTimeGas, 2);
			stats.lbSessionEarning.text = ZombieMath.ConvertToWackyString (playerModel.Detail.totalGasSinceLastTimeReset, 2);
			stats.lbLifeTimeZombiesKilled.text = ZombieMath.ConvertToWackyString (playerModel.OtherInfo.LifeTimeZombiesKilled);
			
			stats.lbTotalSurvivor.text = ZombieMath.ConvertToWackyString (playerModel.Detail.survivor, 2);
			
			
			stats.lbTapLevel.text = I2.Loc.ScriptLocalization.Get("TID_TEXT_LV") + playerModel.Tap.Level.ToString();
			stats.lbTapProfit.text = playerModel.Tap.ProfitBonus.ToString("P0");
			
			// The total bonus is scaled by 100 and passed through RoundSmall(200) before
			// conversion. The " %" sign is appended by hand because, unlike the "P0" fields, the
			// value is already scaled.
			stats.lbTotalSurvivorProfitBonus.text = ZombieMath.ConvertToWackyString((playerModel.Bonus.TotalSurivorProfitBonus * 100).RoundSmall (200), 2) + " %";
			stats.lbSurvivorProfitBonus.text = playerModel.Bonus.SurvivorProfitBonus.ToString("P0");
			
			// "empty" is the sentinel for an unset name, so a fixed placeholder is shown instead.
			if(playerModel.Detail.playerName == "empty")
			{
				stats.lbName.text = "Name goes here";
			}
			else
			{
				stats.lbName.text = playerModel.Detail.playerName;
			}
		}
	}
}
