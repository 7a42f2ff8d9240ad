/*
 * Shows the end-of-season reward popup and pays out its diamonds. Once the mediator is registered,
 * the LoadAllLeaderboardRewardSuccess event or a direct getCurrentRank call runs
 * pushUserDataSuccess. That method maps the stored old rank to a reward tier, fills the view,
 * keeps the tier's amount in totalAmount and slides the popup in. Pressing Collect credits
 * diamonds, announces the reward, resets season wave progress and slides the popup out.
 * totalAmount carries the amount from the lookup to Collect, so a Collect before any lookup
 * dispatches 0.
 */
using System.Collections.Generic;
using VellaDor.Big;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Battle;
using VellaDor.Zombie.Common;
using VellaDor.Database.Google;
using I2.Loc;
using strange.extensions.mediation.impl;

namespace VellaDor.Zombie.UI
{
	public class SeasonUpRankRewardPopupMediator : EventMediator , IPopupView
	{
		private int count;
		private int totalAmount;

		[Inject]
		public SeasonUpRankRewardPopupView view{ get; set; }
		[Inject]
		public IPopupController popupController{ get; set; }
		[Inject]
		public IPlayerData playerData{ get; set; }
		[Inject]
		public GetAllLeaderboardSignal getAllLeaderboardSignal { get; set; }
		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		public SeasonUpRankRewardPopupMediator ()
		{

		}

		/// <summary>
		/// Registers this instance in the popup dictionary under SeasonUpRankReward and in
		/// ServiceLocator, so other code can reach it by key or by type. It then subscribes to the
		/// reward-load event and to the Collect button.
		/// </summary>
		public override void OnRegister ()
		{
			popupController.PopupDict.Add (GamePopup.SeasonUpRankReward , this);
			dispatcher.AddListener (GameEvent.LoadAllLeaderboardRewardSuccess , pushUserDataSuccess);

			ServiceLocator.Set<SeasonUpRankRewardPopupMediator> (this);
			view.btnCollect.OnUp += OnBtnCollectClick;
		}

		public void OnBtnCollectClick()
		{
			playerData.Detail.totalDiamonds.Add (500);
			changeDiamondSignal.Dispatch ((BigDouble)(long)totalAmount);

			ServiceLocator.Get<SignalManager> ().dispatcher.Dispatch (GameEvent.ShowDiamondRewarding , totalAmount);

			// Resets season progress to wave 1 with empty star and claimed-reward lists;
			// WaveElementView reads these lists by wave number to draw each wave.
			playerData.Detail.currentSeasonWave = 1;
			playerData.Detail.currentChooseWave = 1;
			playerData.Detail.seasonWaveStar = new List<int>();
			playerData.Detail.listTotalRewards = new List<int>();
			view.Disapear ();
		}

		public void Close()
		{
			PopupController.CloseWithAnimate (this.transform);
		}

		/// <summary>
		/// Ranks map to tiers 1-10, 11-50, 51-100, 101-500, 501-2000, 2001-10000 and above 10000.
		/// For example, rank 37 gives tier 2, the label for 11 - 50 and the
		/// Endofseasonrewards10to50amount value. A rank of 0 or below matches no tier, which leaves
		/// an empty label and an amount of 0.
		/// </summary>
		public void pushUserDataSuccess()
		{
			int userRank = playerData.Detail.oldRank;
			int leagueID = playerData.Detail.oldLeagueId;
			int tierOrder = 0;
			int amount = 0;
			SeasonBattleRewardRawData rewardingData = ConfigReader.ReadSeasonBattleRewardsData (leagueID , playerData.Detail.oldSeasonId);

			string tierName = "";

			if (userRank > 0 && userRank <= 10) 
			{
				tierOrder = 1;
			}
			else if (userRank > 10 && userRank <= 50) 
			{
				tierOrder = 2;
			}
			else if (userRank > 50 && userRank <= 100) 
			{
				tierOrder = 3;
			}
			else if (userRank > 100 && userRank <= 500) 
			{
				tierOrder = 4;
			}
			else if (userRank > 500 && userRank <= 2000) 
			{
				tierOrder = 5;
			}
			else if (userRank > 2000 && userRank <= 10000) 
			{
				tierOrder = 6;
			}
			else if (userRank > 10000)
			{
				tierOrder = 7;
			}

			if (tierOrder == 1)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 1 - 10";
				amount = rewardingData.Endofseasonrewards1to10amount;
			} 
			else if (tierOrder == 2)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 11 - 50";
				amount = rewardingData.Endofseasonrewards10to50amount;
			}
			else if (tierOrder == 3)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 51 - 100";
				amount = rewardingData.Endofseasonrewards51to100amount;
			}
			else if (tierOrder == 4)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 101 - 500";
				amount = rewardingData.Endofseasonrewards101to500amount;
			}
			else if (tierOrder == 5)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 501 - 2000";
				amount = rewardingData.Endofseasonrewards501to2000amount;
			}
			else if (tierOrder == 6)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 2001 - 10000";
				amount = rewardingData.Endofseasonrewards2001to10000amount;
			}
			else if (tierOrder == 7)
			{
				tierName = ScriptLocalization.Get ("TID_POPUP_TEXT_RANK") + " 10000+";
				amount = rewardingData.Endofseasonrewards10001amount;
			}
			view.Init (userRank , tierName , rewardingData , amount);
			totalAmount = amount;
			view.Apear ();
		}

		public void getCurrentRank()
		{
			// Clears checkLoadRewards and runs the tier lookup at once with the stored old rank,
			// without waiting for the leaderboard event.
			playerData.Detail.checkLoadRewards = false;
			pushUserDataSuccess ();
		}

		public void Open()
		{
			this.gameObject.SetActive (true);
			PopupController.OpenWithAnimate (this.transform);
		}

		public GamePopup Name 
		{
			get 
			{
				return GamePopup.SeasonUpRankReward;
			}
		}
	}
}
