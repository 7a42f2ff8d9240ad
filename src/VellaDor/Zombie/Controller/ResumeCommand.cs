/*
 * Brings game state forward by the time spent away when the game resumes. It clamps the away time,
 * cancels scheduled notifications and adds the finished session to total play time. The timer
 * steps run before the room loop because ProcessFogAway fills lastFogAwayTime and isResetFogAway,
 * and ProcessCoffeeTime may rescale the room revenue and cycle length the loop reads. Unlocked
 * rooms then receive offline production, ad state is handled, and GameResume is dispatched with
 * the away time.
 */
using System;
using System.Collections.Generic;
using Vellador.Flatbuffer;
using VellaDor;
using VellaDor.Big;
using VellaDor.Common;
using VellaDor.Io;
using VellaDor.Service;
using VellaDor.Utils;
using VellaDor.Zombie;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.Service;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;

namespace VellaDor.Zombie.Controller
{
	public class ResumeCommand: Command
	{
		/// <summary>
		/// Holds the part of the away time that ran under fog-away before it expired; only
		/// ProcessFogAway sets it, otherwise it stays 0.
		/// </summary>
		private int lastFogAwayTime;
		private int lastTimePlayed;
		/// <summary>
		/// True only when ResetFogAway removed an applied fog-away bonus during this run.
		/// </summary>
		private bool isResetFogAway;

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModelList		{ get; set; }

		[Inject]
		public AlleyDateTime	alleyDateTime			{ get; set; }

		[Inject]
		public ISaveGame		saveGame				{ get; set; }

		[Inject]
		public IPlayerData		playerData				{ get; set; }

		[Inject]
		public int totalDelayTime						{ get; set; }

		[Inject]
		public INotificationService	notificationService { get; set; }

		[Inject]
		public IAdMediation adMediation { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public ViewVideoAdSkippedSignal viewVideoAdSkippedSignal { get; set; }

		public override void Execute()
		{
			try
			{
                // Away time above MaxTimeComeBack is credited as MaxTimeComeBack, and every later
                // step uses this clamped lastTimePlayed.
                totalDelayTime = Math.Min(totalDelayTime, ZombieGameConstant.MaxTimeComeBack);
				isResetFogAway = false;
				notificationService.CancelAllMessage();
				lastFogAwayTime = 0;
				lastTimePlayed = totalDelayTime;
				playerData.OtherInfo.TotalTimePlayed += (alleyDateTime.Now() - playerData.OtherInfo.timeStartGame).TotalSeconds;
				playerData.OtherInfo.timeStartGame = alleyDateTime.Now();

				Debugger.Log("last time new approach:" + lastTimePlayed);

				ProcessLuckyWheelTime();
				ProcessCoffeeTime();
				ProcessFogAway();
				ProcessFacebookTime();

				BigDouble totalRoomProfit = new BigDouble(0);
				for (var i = 0; i < roomViewModelList.Count; i++)
				{
					if (!roomViewModelList[i].model.IsUnlocked)
					{
						continue;
					}

					var newTotalTimePlayed = lastTimePlayed;

					if (roomViewModelList[i].model.AutoCollectProduction)
					{
						//process add fog away profit
						if (playerData.Bonus.FogAwayTimeRemain <= 0 && lastFogAwayTime > 1)
						{
							// Cycles completed while fog-away was still running are paid at the
							// fog bonus, and that time is removed from what the normal calculation
							// below credits, so it is not counted twice.
							roomViewModelList[i].model.CurrentRoomRevenue += (lastFogAwayTime / roomViewModelList[i].model.TotalLoadingTime) * roomViewModelList[i].model.RoomRevenue * ZombieGameConstant.FogAwayProfitBonus;
							newTotalTimePlayed -= lastFogAwayTime;
						}

						// Elapsed time plus existing progress is split into whole cycles and
						// leftover progress. With cycle 100, progress 30 and away 250, two cycles
						// of RoomRevenue are added and progress becomes 80.
						var totalLoadingTime = (newTotalTimePlayed + roomViewModelList[i].model.CurrentLoadingTime) / roomViewModelList[i].model.TotalLoadingTime;
						if (totalLoadingTime > 0)
						{
							roomViewModelList[i].model.CurrentRoomRevenue += ((BigDouble)totalLoadingTime * roomViewModelList[i].model.RoomRevenue);
						}

						roomViewModelList[i].model.CurrentLoadingTime = (newTotalTimePlayed + roomViewModelList[i].model.CurrentLoadingTime) - (totalLoadingTime * roomViewModelList[i].model.TotalLoadingTime);
					}
					else
					{
						
						// Rooms without auto-collect hold at most one batch: revenue is set, not
						// added, and progress is capped at a full cycle.
						if (playerData.Bonus.FogAwayTimeRemain <= 0 && lastFogAwayTime > 1 && isResetFogAway)
						{
							
							if (lastFogAwayTime + roomViewModelList[i].model.CurrentLoadingTime >= roomViewModelList[i].model.TotalLoadingTime)
							{
								roomViewModelList[i].model.CurrentRoomRevenue = roomViewModelList[i].model.RoomRevenue * ZombieGameConstant.FogAwayProfitBonus;
								roomViewModelList[i].model.CurrentLoadingTime = roomViewModelList[i].model.TotalLoadingTime;
							}
							else if (lastTimePlayed + roomViewModelList[i].model.CurrentLoadingTime >= roomViewModelList[i].model.TotalLoadingTime)
							{
								roomViewModelList[i].model.CurrentRoomRevenue = roomViewModelList[i].model.RoomRevenue;
								roomViewModelList[i].model.CurrentLoadingTime = roomViewModelList[i].model.TotalLoadingTime;
							}
							else
							{
								roomViewModelList[i].model.CurrentLoadingTime += lastTimePlayed;
							}
						}
						else if (lastTimePlayed + roomViewModelList[i].model.CurrentLoadingTime >= roomViewModelList[i].model.TotalLoadingTime)
						{
							roomViewModelList[i].model.CurrentRoomRevenue = roomViewModelList[i].model.RoomRevenue;
							roomViewModelList[i].model.CurrentLoadingTime = roomViewModelList[i].model.TotalLoadingTime;
						}
						else
						{
							// With cycle 100 and progress 40, an away time of 30 lands here and
							// leaves progress 70; an away time of 80 would have filled the cycle
							// above.
							roomViewModelList[i].model.CurrentLoadingTime += lastTimePlayed;
						}
					}

					if (roomViewModelList[i].model.CurrentRoomRevenue > (BigDouble)0)
					{
						roomViewModelList[i].view.SetGasProduction(ZombieMath.ConvertToWackyString(roomViewModelList[i].model.CurrentRoomRevenue, 2));
						totalRoomProfit += roomViewModelList[i].model.CurrentRoomRevenue;
					}
				}

				// The coroutine does not touch IsShowing before its first wait, so exactly one of
				// these runs. A showing ad gets the delayed skip check; otherwise new video ads
				// are requested.
				if (adMediation.IsShowing)
				{
					routineRunner.StartCoroutine(ResumeCallBack());
				}

				if (!adMediation.IsShowing)
				{
					adMediation.RequestVideoAds();
				}
				dispatcher.Dispatch(GameEvent.GameResume, lastTimePlayed);
			}
			catch (Exception)
			{
			}
		}
        private System.Collections.IEnumerator ResumeCallBack()
        {
            yield return new WaitForSeconds(1f);
            // If the ad is still showing and unfinished one second after resume, it is treated as
            // skipped, and its flags are set to not showing and completed.
            if (adMediation.IsShowing && !adMediation.IsCompleted)
            {
                viewVideoAdSkippedSignal.Dispatch();
                adMediation.IsShowing = false;
                adMediation.IsCompleted = true;
            }
        }
        private void ProcessLuckyWheelTime()
		{
			playerData.Detail.luckySpinOfferTimeRemain -= lastTimePlayed;

			if (playerData.Detail.luckySpinOfferTimeRemain < 0)
			{
				playerData.Detail.luckySpinOfferTimeRemain = 0;
			}
		}

		private void ProcessFacebookTime()
		{
			playerData.Bonus.FacebookTimeRemain -= lastTimePlayed;
			// Only a value strictly below 0 ends the bonus. With 100 remaining, an away time of
			// 150 clears it and the friend count, while exactly 100 leaves it at 0 and still
			// activated.
			if (playerData.Bonus.FacebookTimeRemain < 0)
			{
				playerData.Bonus.FacebookTimeRemain = 0;
				playerData.Bonus.IsFacebookFriendsActivated = false;
				playerData.Detail.totalFriends = 0;
			}
		}

		private void ProcessLuckOfferTime()
		{
			playerData.Detail.luckySpinOfferTimeRemain -= lastTimePlayed;

			if (playerData.Detail.luckySpinOfferTimeRemain < 0)
			{
				playerData.Detail.luckySpinOfferTimeRemain = 0;
			}

			if (playerData.Detail.saleManOfferTime < 0)
			{
				playerData.Detail.saleManOfferTime = 0;
			}
		}

		private void ProcessFogAway()
		{
			// If the away time reaches the remaining fog-away time, that remainder becomes
			// lastFogAwayTime. With 300 remaining and 500 away, auto rooms get 300 at the fog rate
			// and the other 200 at the normal rate.
			if (playerData.Bonus.FogAwayTimeRemain - lastTimePlayed <= 0)
			{
				lastFogAwayTime = playerData.Bonus.FogAwayTimeRemain;
				ResetFogAway();
			}
			else
			{
				playerData.Bonus.FogAwayTimeRemain -= lastTimePlayed;
			}
		}

		private void ProcessCoffeeTime()
		{
			// If coffee time ends during the absence, its boost is undone on unlocked auto-collect
			// rooms before the room loop runs. Revenue and per-cycle revenue are divided by the
			// bonus, and cycle length is multiplied by it.
			if (playerData.Bonus.IsCoffeeTimeActivated && playerData.Bonus.CoffeeTimeCountDownRemain - lastTimePlayed <= 0)
			{
				for (var i = 0; i < roomViewModelList.Count; i++)
				{
					if (!roomViewModelList[i].model.IsUnlocked)
                    {
                        continue;
                    }

					if (roomViewModelList[i].model.AutoCollectProduction)
					{
						roomViewModelList[i].model.CurrentRoomRevenue *= (1f/ ZombieGameConstant.CoffeTimeProfitBonus);
						roomViewModelList[i].model.RoomRevenue *= (1f/ ZombieGameConstant.CoffeTimeProfitBonus);
						roomViewModelList[i].model.TotalLoadingTime *= ZombieGameConstant.CoffeTimeProfitBonus;
					}
				}

				playerData.Bonus.IsCoffeeTimeActivated = false;
				playerData.Bonus.CoffeeTimeCountDownRemain = 0;
			}
			else
			{
				playerData.Bonus.CoffeeTimeCountDownRemain -= lastTimePlayed;
			}

			playerData.Detail.makingCoffeeTimeCountDown -= lastTimePlayed;

			if (playerData.Detail.makingCoffeeTimeCountDown < 0)
			{
				playerData.Detail.makingCoffeeTimeCountDown = 0;
			}
		}

		private void ResetFogAway()
		{
			if (playerData.Bonus.IsApplyFogAway)
			{
				isResetFogAway = true;
				playerData.Bonus.IsApplyFogAway = false;
				// Removes the fog multiplier by applying its reciprocal to all profit; the full
				// room recalculation is skipped while coffee time is active.
				ZombieMath.IncreaseAllProfit(1 / ZombieGameConstant.FogAwayProfitBonus, playerData);
				if (!playerData.Bonus.IsCoffeeTimeActivated)
				{
					ZombieMath.ReCalculatedAllRoomRevenue(roomViewModelList, playerData);
				}
				playerData.Bonus.FogAwayTimeRemain = 0;
				dispatcher.Dispatch(GameEvent.OnChangeRevenuerate);
			}
		}
	}
}
