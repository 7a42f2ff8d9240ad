/*
 * Grants the reward for a finished video ad. Every finished ad rolls a 50 percent toolbox chance
 * and adds one to the watched-ads count. It then dispatches the reward for the zone the ad service
 * was playing. Zones without a case here get only those two effects.
 */
using strange.extensions.command.impl;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie.Controller
{
	public class ViewVideoAdFinishedCommand : Command
	{
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { set; get; }

		[Inject]
		public IAdService adProvider { set; get; }

		[Inject]
		public DailyDoubleSignal dailyDoubleSignal { set; get; }

		[Inject]
		public FogAwayActiveSignal fogAwaySignal { set; get; }

		[Inject]
		public CoffeeTimeActiveSignal coffeeTimeSignal { set; get; }

		[Inject]
		public FacebookExtendTimeSignal facebookExtendTimeSignal { set; get; }

		[Inject]
		public MovingOnStartSignal movingOnStartSignal { set; get; }

		[Inject]
		public IGlobalGameState gameGlobalState { set; get; }

		[Inject]
		public GetLuckySpinSignal getLuckySpinSignal { set; get; }

		[Inject]
		public IPlayerData playerData { set; get; }

		[Inject]
		public IPlayerData playeData { set; get; }

		[Inject]
		public ToolboxBonusSignal toolBoxBonusSignal { set; get; }

		[Inject]
		public RoomViewModelCollection roomViewModelCollection { set; get; }

		[Inject]
		public PassingTimeSignal passingTimeSignal { set; get; }

		public override void Execute ()
		{
			// A rate of 50 percent means about half of finished ads also give a toolbox.
			toolBoxBonusSignal.Dispatch (I2.Loc.ScriptLocalization.Get ("TID_TOOLBOXRW_4"), 50f);

			playeData.OtherInfo.WatchingAdsTimes++;

			// The zone is read from the ad service, so it must have been set when the ad was
			// started.
			switch (adProvider.currentZonePlay) {
			case Zone.CoffeeTime:
				CoffeeTime();
				break;
			
			case Zone.MovingOn:
				MovingOn();
				break;

			case Zone.RadioActivate:
				FogAway();
				break;

			case Zone.FacebookExtendTime:
				FacebookExtendTime();
				break;

			case Zone.LuckySpin:
				LuckySpinOffer();
				break;

			case Zone.DailyDouble:
				DailyDouble();
				break;

			case Zone.TripleReward:
				TripleReward();
				break;

			case Zone.Payday:
				Payday();
				break;
			}
		}

		/// <summary>
		/// An hour of the rooms' production at once, as the wheel's small time; the finish popup
		/// shows what it added.
		/// </summary>
		void Payday()
		{
			VellaDor.Big.BigDouble before = 0, after = 0;
			// Revenue is summed before and after the time-passing signal, and the difference is
			// what is reported. This works only if the signal's listeners add the revenue during
			// Dispatch. For example, totals of 100 and 160 report 60.
			foreach (var room in roomViewModelCollection) before += room.model.CurrentRoomRevenue;
			passingTimeSignal.Dispatch (1);
			foreach (var room in roomViewModelCollection) after += room.model.CurrentRoomRevenue;
			dispatcher.Dispatch (GameEvent.PaydayFinished, after - before);
		}

		void TripleReward()
		{
			dispatcher.Dispatch( GameEvent.TripleRewardsFinished );
		}

		void DailyDouble()
		{
			dailyDoubleSignal.Dispatch ();
		}

		void LuckySpinOffer()
		{
			// The offer's remaining time is cleared before the spin is granted.
			playerData.Detail.luckySpinOfferTimeRemain = 0;

			getLuckySpinSignal.Dispatch (false, 1);
		}

		void FacebookExtendTime()
		{
			facebookExtendTimeSignal.Dispatch ();
		}

		void CoffeeTime()
		{
			ServiceLocator.Get<UICoffeeTimeEffect>().CoffeeTimeActivated();
			coffeeTimeSignal.Dispatch();
		}

		void FogAway()
		{
			fogAwaySignal.Dispatch (false, ZombieGameConstant.FogAwaySecond);
		}

		void MovingOn()
		{
			// The state is set before ChangeGameState is dispatched, so listeners that read
			// gameGlobalState see MovingOnStart.
			gameGlobalState.currentState = GameState.MovingOnStart;

			dispatcher.Dispatch(GameEvent.ChangeGameState, gameGlobalState.currentState);

			dispatcher.Dispatch( GameEvent.MovingOnStart );

			movingOnStartSignal.Dispatch ();
		}
	}
}
