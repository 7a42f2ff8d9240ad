/*
 * Draws the end-of-season reward panel and moves it in and out with DOTween. Init fills the labels
 * and league icons from the values the mediator passes and from the player's old league and
 * season. Apear and Disapear slide the panel along the X axis between -70 and 0.
 */
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Database.Google;
using DG.Tweening;
using I2.Loc;
using strange.extensions.mediation.impl;
using UnityEngine;
using VellaDor.Zombie.Battle;

namespace VellaDor.Zombie.UI
{
	public class SeasonUpRankRewardPopupView : View
	{
		[Inject]
		public IPlayerData playerData{ get; set; }
		[Inject]
		public IPopupController popupController{ get; set; }

		public tk2dTextMesh lblRankInfo;
		public tk2dTextMesh lblRewardInfo;
		public tk2dTextMesh lblYourRank;
		public tk2dTextMesh lblDiamondsReward;
		public tk2dUIItem btnCollect;
		public tk2dSprite currentLeague;
		public tk2dSprite nextLeague;
		public tk2dTextMesh lblHeader;
		public SeasonUpRankRewardPopupView ()
		{

		}

		public void Init(int rank , string rankTier , SeasonBattleRewardRawData rankTierData , int amount)
		{
			// Icons are named from the old league id and the next one, so league 3 shows
			// icon_rank_3 and icon_rank_4.
			currentLeague.SetSprite ("icon_rank_" + playerData.Detail.oldLeagueId.ToString ());
			nextLeague.SetSprite ("icon_rank_" + (playerData.Detail.oldLeagueId + 1).ToString ());
			lblRankInfo.text = rankTier;
			lblYourRank.text = "YOUR RANK: " + rank.ToString ();
			lblRewardInfo.text = amount.ToString ();
			lblDiamondsReward.text = amount.ToString() + " " + string.Format (ScriptLocalization.Get("TID_TUTORIAL_REWARD_2"),new object[0]);
			lblHeader.text = playerData.Detail.oldSeasonName + " - FINISHED";
		}

		public int GetAllValue()
		{
			return ConfigReader.ReadRankTiersRewardData ().dataArray.Length;
		}

		public void Apear()
		{
			this.gameObject.SetActive (true);
			this.gameObject.transform.localPosition = new Vector3 (-70 , 1.7f , 0);
			this.gameObject.transform.localScale = Vector3.one;
			// The local position starts off-screen at x -70, then the world X tweens to 0 after a
			// half-second delay.
			this.gameObject.transform.DOMoveX (0 , 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
		}

		public void Disapear()
		{
			this.gameObject.transform.localPosition = new Vector3 (0 , 1.7f , 0);
			this.gameObject.transform.DOMoveX (-70 , 0.5f).SetEase (Ease.InBack).OnComplete(()=>{
				this.gameObject.SetActive(false);
			});

			// The battle-mode popup is asked to appear right away, so it moves in while this panel
			// is still sliding out.
			ServiceLocator.Get<BattleModePopupMediator>().view.Apear(70);
		}
	}
}
