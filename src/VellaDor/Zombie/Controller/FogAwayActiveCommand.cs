using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Fog away: all profit is multiplied by FogAwayProfitBonus for the given seconds. From the
	/// loaded game (fromLoad) the bonus is already applied and only its countdown goes on; while
	/// one runs, the caller keeps its time (the lucky wheel sets the new total itself). The end
	/// divides the profit back and reports the gas earned meanwhile.
	/// </summary>
	public class FogAwayActiveCommand : Command
	{
		private static bool isCountingDown;
		private static VellaDor.Big.BigDouble gasAtStart;

		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public bool fromLoad { get; set; }

		[Inject]
		public int seconds { get; set; }

		public override void Execute ()
		{
			if (fromLoad) {
				if (seconds <= 0 || !playerData.Bonus.IsApplyFogAway) {
					return;
				}
				playerData.Bonus.FogAwayTimeRemain = seconds;
			} else if (!playerData.Bonus.IsApplyFogAway) {
				playerData.Bonus.IsApplyFogAway = true;
				playerData.Bonus.FogAwayTimeRemain = seconds;
				ZombieMath.IncreaseAllProfit (ZombieGameConstant.FogAwayProfitBonus, playerData);
				ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
				dispatcher.Dispatch (GameEvent.OnChangeRevenuerate);
			}

			if (!isCountingDown) {
				isCountingDown = true;
				gasAtStart = playerData.Detail.totalLifeTimeGas;
				routineRunner.StartCoroutine (CountDown ());
			}
		}

		IEnumerator CountDown ()
		{
			while (playerData.Bonus.IsApplyFogAway && playerData.Bonus.FogAwayTimeRemain > 0) {
				yield return new WaitForSeconds (1f);
				playerData.Bonus.FogAwayTimeRemain--;
			}
			isCountingDown = false;

			// A resume that found the fog away over has already undone it.
			if (!playerData.Bonus.IsApplyFogAway) {
				yield break;
			}
			playerData.Bonus.IsApplyFogAway = false;
			playerData.Bonus.FogAwayTimeRemain = 0;
			ZombieMath.IncreaseAllProfit (1f / ZombieGameConstant.FogAwayProfitBonus, playerData);
			ZombieMath.ReCalculatedAllRoomRevenue (roomViewModels, playerData);
			dispatcher.Dispatch (GameEvent.OnChangeRevenuerate);
			dispatcher.Dispatch (GameEvent.FogAwayFinished, playerData.Detail.totalLifeTimeGas - gasAtStart);
		}
	}
}
