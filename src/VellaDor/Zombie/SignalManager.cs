/*
 * Gathers injected services and signals in one object that plain classes reach through
 * ServiceLocator.Get<SignalManager>(), as the tutorial steps do for the dispatcher and the player
 * data. Code outside injection can reach it only after PostConstruct has run, since that is where
 * it enters ServiceLocator; the same call subscribes the two ad handlers.
 */
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Service;
using VellaDor.Utils;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.UI;

namespace VellaDor.Zombie
{
	/// <summary>
	/// One injected holder of the context dispatcher, the player data and the game's signals, for
	/// code that is not injected. It puts itself into ServiceLocator after injection and hands the
	/// ad events of the dispatcher on to the ad signals.
	/// </summary>
	public class SignalManager
	{
		/// <summary>
		/// Named binding to the context's dispatcher, so events dispatched on it elsewhere in the
		/// context reach the listeners added in PostConstruct.
		/// </summary>
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get; set; }

		[Inject]
		public IPlayerData playerData { get; set; }

		[Inject]
		public IGlobalGameState gameState { get; set; }

		[Inject]
		public IPopupController popupController { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		[Inject]
		public RoomViewModelCollection roomViewModels { get; set; }

		[Inject]
		public ChangeGasSignal changeGasSignal { get; set; }

		[Inject]
		public ChangeDiamondSignal changeDiamondSignal { get; set; }

		[Inject]
		public ChangeToolboxSignal changeToolboxSignal { get; set; }

		[Inject]
		public ChangeLuckySpinSignal changeLuckySpinSignal { get; set; }

		[Inject]
		public ChangeWeaponAndAblityCardQuantitySignal changeWeaponAndAbilityCardQuantitySignal { get; set; }

		[Inject]
		public FogAwayActiveSignal fogAwayActiveSignal { get; set; }

		[Inject]
		public CoffeeTimeActiveSignal coffeeTimeSignal { get; set; }

		[Inject]
		public BuyItemSignal buyItemSignal { get; set; }

		[Inject]
		public OpenMultiChestsSignal openMultiChestSinal { get; set; }

		[Inject]
		public OpenChestSignal OpenChestSignal { get; set; }

		[Inject]
		public PauseSignal pauseSignal { get; set; }

		[Inject]
		public ResumeSignal resumeSingal { get; set; }

		[Inject]
		public QuitGameSignal QuitGameSignal { get; set; }

		[Inject]
		public ViewVideoAdFinishedSignal viewVideoAdFinishedSignal { get; set; }

		[Inject]
		public ViewVideoAdSkippedSignal viewVideoAdSkippedSignal { get; set; }

		/// <summary>
		/// The three analytics services share one interface and are told apart only by the name
		/// each binding was made under.
		/// </summary>
		[Inject(AnalyticProvider.Facebook)]
		public IGameAnalyticsService facebookAnalytics { get; set; }

		[Inject(AnalyticProvider.Google)]
		public IGameAnalyticsService googleAnalytics { get; set; }

		[Inject(AnalyticProvider.Flury)]
		public IGameAnalyticsService fluryAnalytics { get; set; }

		/// <summary>
		/// Plain flag, not injected; it starts false for each new SignalManager and nothing here
		/// sets it.
		/// </summary>
		public bool IsUsedMovingOnInThisSession { get; set; }

		[PostConstruct]
		public void PostConstruct ()
		{
			ServiceLocator.Set (this);
			dispatcher.AddListener (GameEvent.VideoAdsFinished, OnVideoAdsFinished);
			dispatcher.AddListener (GameEvent.VideoAdsSkipped, OnVideoAdsSkipped);
		}

		void OnVideoAdsFinished (IEvent payload)
		{
			// The event's data is cast straight to IAdService, so a VideoAdsFinished event must
			// carry the ad service that played; data of any other type throws
			// InvalidCastException.
			viewVideoAdFinishedSignal.Dispatch ((IAdService)payload.data);
		}

		void OnVideoAdsSkipped (IEvent payload)
		{
			// The skip signal carries nothing, so the payload is not read.
			viewVideoAdSkippedSignal.Dispatch ();
		}
	}
}
