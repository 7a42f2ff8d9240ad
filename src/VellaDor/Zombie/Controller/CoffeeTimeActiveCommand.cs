using System.Collections;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using UnityEngine;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie.Controller
{
	/// <summary>
	/// Coffee time: for CoffeeTimeSecond seconds every unlocked self-collecting room earns
	/// CoffeTimeProfitBonus times the revenue in 1/CoffeTimeProfitBonus of the time. The next coffee
	/// is ready after CoffeeTimeCountDown seconds. The end undoes the boost as ResumeCommand does
	/// for a coffee time that ended while away.
	/// </summary>
	public class CoffeeTimeActiveCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public IGlobalGameState gameState { get; set; }

		[Inject]
		public YoloBoostAnimationSignal yoloBoostSignal { get; set; }

		public override void Execute ()
		{
			bool running = playerData.Bonus.IsCoffeeTimeActivated;
			// One that a restart broke off (LoadDataCommand) goes on for the seconds it had left.
			bool goingOn = !running && playerData.Bonus.CoffeeTimeCountDownRemain > 0;
			if (!goingOn) {
				playerData.Bonus.CoffeeTimeCountDownRemain = ZombieGameConstant.CoffeeTimeSecond;
				playerData.Detail.makingCoffeeTimeCountDown = ZombieGameConstant.CoffeeTimeCountDown;
			}
			if (running) {
				return;
			}

			playerData.Bonus.IsCoffeeTimeActivated = true;
			if (!goingOn) {
				playerData.Bonus.CoffeeTimeGasProduced = 0;
				playerData.OtherInfo.TotalYoloBoostUsed++;
			}
			foreach (var room in roomViewModels) {
				if (room.model.IsUnlocked && room.model.AutoCollectProduction) {
					room.model.RoomRevenue *= ZombieGameConstant.CoffeTimeProfitBonus;
					room.model.TotalLoadingTime /= ZombieGameConstant.CoffeTimeProfitBonus;
				}
			}
			dispatcher.Dispatch (GameEvent.CoffeeTimeActivated);
			// Coffee time is the yolo boost: its rooms run CoffeTimeProfitBonus times as fast.
			yoloBoostSignal.Dispatch (ZombieGameConstant.CoffeTimeProfitBonus);
			routineRunner.StartCoroutine (CountDown ());
		}

		IEnumerator CountDown ()
		{
			while (playerData.Bonus.IsCoffeeTimeActivated && playerData.Bonus.CoffeeTimeCountDownRemain > 0) {
				yield return new WaitForSeconds (1f);
				playerData.Bonus.CoffeeTimeCountDownRemain--;
			}

			// A resume that found the coffee time over has already undone it.
			if (!playerData.Bonus.IsCoffeeTimeActivated) {
				yield break;
			}
			foreach (var room in roomViewModels) {
				if (room.model.IsUnlocked && room.model.AutoCollectProduction) {
					room.model.CurrentRoomRevenue *= (1f / ZombieGameConstant.CoffeTimeProfitBonus);
					room.model.RoomRevenue *= (1f / ZombieGameConstant.CoffeTimeProfitBonus);
					room.model.TotalLoadingTime *= ZombieGameConstant.CoffeTimeProfitBonus;
				}
			}
			playerData.Bonus.IsCoffeeTimeActivated = false;
			playerData.Bonus.CoffeeTimeCountDownRemain = 0;
			// The town is back in Normal, with its buttons, as after the wheel's "save it".
			gameState.currentState = GameState.Normal;
			dispatcher.Dispatch (GameEvent.ChangeGameState, gameState.currentState);
			VellaDor.Utils.ServiceLocator.Get<ButtonController> ().OpenAllButton (true);
			dispatcher.Dispatch (GameEvent.CoffeeTimeFinished);
		}
	}
}
