/*
 * Handles the two buttons of one wave element in the season wave list. A wave click either warns
 * that the wave is not reached yet or asks the season battle popup to select and scroll to it. A
 * reward click loads the wave's reward row and runs ShowEffect as a coroutine on the shared
 * routine runner. ShowEffect marks the wave as claimed, moves the list, waits half a second and
 * then grants the reward.
 */
using tk2dGridLayout;
using strange.extensions.mediation.impl;
using VellaDor.Zombie.Common;
using I2.Loc;
using VellaDor.Zombie.Battle;
using Ara;
using UnityEngine;
using System.Collections;
using VellaDor.Database.Google;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.Gameplay;
using VellaDor.Big;

namespace VellaDor.Zombie.UI
{
	public class WaveElementMediator : EventMediator
	{
		[Inject] public WaveElementView view { get; set; }
		[Inject] public IPlayerData playerData { get; set; }
		[Inject] public OpenMultiChestsSignal openMultiChestSignal { get; set; }
		[Inject] public ChangeDiamondSignal changeDiamondSignal { get; set; }

		public override void OnRegister ()
		{
			view.btnWave.OnClick += OnWaveClick;
			view.btnReward.OnClick += OnBtnRewardClick;
		}

		private void OnWaveClick ()
		{
			// Waves above currentSeasonWave are locked; equal or lower ones can be chosen.
			if (view.waveNum > playerData.Detail.currentSeasonWave) 
			{
				ServiceLocator.Get<SeasonBattlePopupMediator> ().ShowNotification ();
			} 
			else 
			{
				Debugger.Log("view.waveNum : " + view.waveNum.ToString ());
				ServiceLocator.Get<SeasonBattlePopupMediator> ().MoveToChooseWave (view.waveNum , true , true);
				ServiceLocator.Get<SeasonBattlePopupMediator> ().OnScroll (new tk2dUIScrollableArea ());
			}
		}

		private void OnBtnRewardClick()
		{
			DirectWaveRewardsRawData data = ConfigReader.ReadDirectWaveRewardsData (view.waveNum);
			GetReward (data);
		}

		public void GetReward(DirectWaveRewardsRawData data)
		{
			ServiceLocator.Get<SignalManager> ().routineRunner.StartCoroutine (ShowEffect(data));
		}

		IEnumerator ShowEffect(DirectWaveRewardsRawData data)
		{
			// Records this element's wave as claimed before the effect runs. WaveElementView
			// searches listTotalRewards for a wave number to show the claimed state.
			playerData.Detail.listTotalRewards.Add (view.waveNum);

			ServiceLocator.Get<SeasonBattlePopupMediator> ().MoveToChooseWaveWithReward (playerData.Detail.currentSeasonWave);
			ServiceLocator.Get<SeasonBattlePopupMediator> ().OnScroll (new tk2dUIScrollableArea ());

			// Only one branch grants a reward: chests in the order common, rare, legendary, and
			// diamonds only if no chest count is above 0. A row with 1 rare chest and 50 diamonds
			// adds one rare chest and no diamonds.
			yield return new WaitForSeconds (.5f);

			if (data.Commonchest > 0) 
			{
				playerData.OtherInfo.totalNormalChestNotOpened += data.Commonchest;
				openMultiChestSignal.Dispatch (0.3f);
			} 
			else if(data.Rarechest > 0)
			{
				playerData.OtherInfo.totalRareChestNotOpened += data.Rarechest;
				openMultiChestSignal.Dispatch (0.3f);
			}
			else if(data.Legendarychest > 0)
			{
				playerData.OtherInfo.totalLegendaryChestNotOpened += data.Legendarychest;
				openMultiChestSignal.Dispatch (0.3f);
			}
			else if(data.Diamonds > 0)
			{
				changeDiamondSignal.Dispatch ((BigDouble)(long)data.Diamonds);
				dispatcher.Dispatch (GameEvent.ShowDiamondRewarding , data.Diamonds);
			}
		}
	}
}
