/*
 * Shows the rank and diamond reward from the season that just ended, and slides itself in from the
 * left and back out. SeasonRankRewardPopupMediator supplies its values through Init.
 */
using DG.Tweening;
using I2.Loc;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Language;
using VellaDor.Database.Google;

namespace VellaDor.Zombie.UI
{
	public class SeasonRankPopupRewardView : strange.extensions.mediation.impl.View
	{
		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		public tk2dTextMesh lblRankInfo;
		public tk2dTextMesh lblRewardInfo;
		public tk2dTextMesh lblYourRank;
		public tk2dTextMesh lblHeader;
		public tk2dTextMesh lblDiamondsReward;

		public tk2dUIItem btnCollect;

		public void Init(int rank, string rankTier, SeasonBattleRewardRawData rankTierData, int amount)
		{
			lblRankInfo.text = rankTier;
			lblYourRank.text = "YOUR RANK: " + rank;
			lblRewardInfo.text = amount.ToString();
			// The localized reward label follows the amount; the Format call has no arguments to
			// insert.
			lblDiamondsReward.text = amount.ToString() + " " + string.Format(ScriptLocalization.Get("TID_TUTORIAL_REWARD_2"));

			lblHeader.text = playerData.Detail.oldSeasonName + " - FINISHED";
		}

		/// <summary>
		/// Counts the rows in the rank-tier reward table.
		/// </summary>
		public int GetAllValue()
		{
			return ConfigReader.ReadRankTiersRewardData().dataArray.Length;
		}

		public void Apear()
		{
			gameObject.SetActive(true);
			gameObject.transform.localPosition = new UnityEngine.Vector3(-70, 1.7f, 0);
			gameObject.transform.localScale = UnityEngine.Vector3.one;
			gameObject.transform.DOMoveX(0, 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
		}

		public void Disapear()
		{
			// While this panel slides to -70 and deactivates, the battle-mode popup is shown with
			// argument 70.
			gameObject.transform.localPosition = new UnityEngine.Vector3(0, 1.7f, 0);
			gameObject.transform.DOMoveX(-70, 0.5f).SetEase(Ease.InBack).OnComplete(() => gameObject.SetActive(false));
			ServiceLocator.Get<BattleModePopupMediator>().view.Apear(70);
		}
	}
}
