/*
 * Turns the player's rank from the season that just ended into a reward popup and, on collect,
 * pays out and resets season progress. When LoadAllLeaderboardRewardSuccess fires or
 * getCurrentRank is called, pushUserDataSuccess maps oldRank onto one of seven brackets. It then
 * reads that bracket's amount from the reward config for the old league and season, fills the view
 * and shows it. Collecting dispatches the stored amount and sends the view away.
 */
using System.Collections.Generic;
using I2.Loc;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using VellaDor.Database.Google;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.UI
{
	public class SeasonRankRewardPopupMediator : strange.extensions.mediation.impl.EventMediator, IPopupView 
	{
		[Inject]
		public SeasonRankPopupRewardView view { get; set; }

		[Inject]
		public IPopupController popupController { get;  set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public GetAllLeaderboardSignal getAllLeaderboardSignal { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		int count = 0;
		/// <summary>
		/// Holds the last computed reward between pushUserDataSuccess and the collect tap; it is 0
		/// until then.
		/// </summary>
		int totalAmount = 0;
		public GamePopup Name { get { return GamePopup.SeasonRankReward; } }

		public override void OnRegister()
		{
			popupController.PopupDict.Add(GamePopup.SeasonRankReward, this);

			dispatcher.AddListener(GameEvent.LoadAllLeaderboardRewardSuccess, pushUserDataSuccess);
			ServiceLocator.Set(this);
			view.btnCollect.OnUp += OnBtnCollectClick;
		}

		public void OnBtnCollectClick()
		{
			// totalDiamonds gets a fixed entry of 500, while the signal and event below carry
			// totalAmount.
			playerData.Detail.totalDiamonds.Add(500);
			changeDiamondSignal.Dispatch(totalAmount);
			ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.ShowDiamondRewarding, totalAmount);
			// Wave 1 with empty star and reward lists meets InitCurrentWave's rule that the season
			// wave is the star count plus 1.
			playerData.Detail.currentSeasonWave = 1;
			playerData.Detail.currentChooseWave = 1;
			playerData.Detail.seasonWaveStar = new List<int>();
			playerData.Detail.listTotalRewards = new List<int>();
			view.Disapear();
		}

		public void Close()
		{
			PopupController.CloseWithAnimate(transform);
		}

		public void pushUserDataSuccess()
		{
			int tempCurrentRank = playerData.Detail.oldRank;
			int tempLeagueId = playerData.Detail.oldLeagueId;
			int index = 0;
			int amount = 0;
			SeasonBattleRewardRawData rankData = ConfigReader.ReadSeasonBattleRewardsData(tempLeagueId, playerData.Detail.oldSeasonId);
			string rankName = string.Empty;
			// Brackets end at 10, 50, 100, 500, 2000 and 10000, so rank 37 gives index 2 and rank
			// 10 gives index 1. A rank of 0 or below leaves index 0, an empty name and an amount
			// of 0.
			if (tempCurrentRank > 0 && tempCurrentRank <= 10)
			{
				index = 1;
			}
			else if (tempCurrentRank > 10 && tempCurrentRank <= 50)
			{
				index = 2;
			}
			else if (tempCurrentRank > 50 && tempCurrentRank <= 100)
			{
				index = 3;
			}
			else if (tempCurrentRank > 100 && tempCurrentRank <= 500)
			{
				index = 4;
			}
			else if (tempCurrentRank > 500 && tempCurrentRank <= 2000)
			{
				index = 5;
			}
			else if (tempCurrentRank > 2000 && tempCurrentRank <= 10000)
			{
				index = 6;
			}
			else if (tempCurrentRank > 10000)
			{
				index = 7;
			}
			if (index == 1)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 1 - 10";
				amount = rankData.Endofseasonrewards1to10amount;
			}
			else if (index == 2)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 11 - 50";
				amount = rankData.Endofseasonrewards10to50amount;
			}
			else if (index == 3)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 51 - 100";
				amount = rankData.Endofseasonrewards51to100amount;
			}
			else if (index == 4)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 101 - 500";
				amount = rankData.Endofseasonrewards101to500amount;
			}
			else if (index == 5)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 501 - 2000";
				amount = rankData.Endofseasonrewards501to2000amount;
			}
			else if (index == 6)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 2001 - 10000";
				amount = rankData.Endofseasonrewards2001to10000amount;
			}
			else if (index == 7)
			{
				rankName = ScriptLocalization.Get("TID_POPUP_TEXT_RANK") + " 10000+";
				amount = rankData.Endofseasonrewards10001amount;
			}
			view.Init(tempCurrentRank, rankName, rankData, amount);
			// Stored for OnBtnCollectClick, which dispatches it.
			totalAmount = amount;
			view.Apear();

		}

		public void getCurrentRank()
		{
			// Builds and shows the popup at once, without waiting for the leaderboard event.
			playerData.Detail.checkLoadRewards = false;
			pushUserDataSuccess();
		}

		public void Open()
		{            
			gameObject.SetActive(true);
			PopupController.OpenWithAnimate(transform);
		}
	}
}
