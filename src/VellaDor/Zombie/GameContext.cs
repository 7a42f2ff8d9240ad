/*
 * Sets up the dependency-injection container for the game scene. It maps interfaces and concrete
 * types to the instances that get injected, maps signals to the commands they run, and maps views
 * to the mediators created for them. All of this happens in mapBindings, which StrangeIoC's
 * context calls during startup; postBindings only passes through to the base. Shared services such
 * as sound, popups, the battle bridge and player data are marked CrossContext so that later
 * contexts resolve the same instances, while the social and analytics services are bound only by
 * the first context. The start signal runs a one-time ordered chain: start, data load, room
 * creation, signal-manager setup, auto-save and auto-sync.
 */
using strange.extensions.context.impl;
using UnityEngine;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Service;
using VellaDor.Zombie.Service.Server;

using VellaDor.Service;
using VellaDor.Utils;
using VellaDor.Utils.Notificiation;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Model;

namespace VellaDor.Zombie {
    /// <summary>
    /// Signal-based StrangeIoC context: commands are triggered by dispatching signal objects, so
    /// every commandBinder.Bind below takes a signal type as its key.
    /// </summary>
    public class GameContext : SignalContext {

        /// <summary>
        /// Hands the scene's root MonoBehaviour to the base context, which keeps it as the context
        /// view; nothing is bound here directly.
        /// </summary>
        public GameContext (MonoBehaviour contextView) : base (contextView) {

        }

        /// <summary>
        /// Registers every binding for this context. Types bound with To are built lazily by the
        /// container on first injection, while ToValue instances are constructed right here with
        /// new as this method runs.
        /// </summary>
        protected override void mapBindings () {
            // Runs the base context's bindings before this class adds its own, so anything the
            // base sets up already exists.
            base.mapBindings ();

            // firstContext is the first context created in the app, and only it registers the
            // social and analytics services. Because they are CrossContext, later contexts still
            // resolve them through the shared cross-context binder, so each named singleton is
            // created once. The GooglePlay binding keys one GooglePlayService under both
            // ISocialService and IGamePlaySocialService, so either interface injected with that
            // name gets the same object.
            if (firstContext == this) {

                // social services
                this.injectionBinder.Bind<ISocialService> ()
                    .Bind<IGamePlaySocialService> ()
                    .To<GooglePlayService> ()
                    .ToSingleton ()
                    .ToName (SocialServiceProvider.GooglePlay)
                    .CrossContext ();

                // analytics services
                this.injectionBinder.Bind<IGameAnalyticsService> ()
                    .To<GoogleAnalyticsService> ()
                    .ToName (AnalyticProvider.Google)
                    .ToSingleton ()
                    .CrossContext ();
            
                // This second IGameAnalyticsService binding is told apart from the Google one only
                // by its name, so an injection point must name AnalyticProvider.Facebook to
                // receive this singleton.
                this.injectionBinder.Bind<IGameAnalyticsService> ()
                    .To<FacebookAnalyticsService> ()
                    .ToName (AnalyticProvider.Facebook)
                    .ToSingleton ()
                    .CrossContext ();
            
                // Third named analytics binding; each of the three provider names yields its own
                // separate singleton instance.
                this.injectionBinder.Bind<IGameAnalyticsService> ()
                    .To<FluryAnalyticsService> ()
                    .ToName (AnalyticProvider.Flury)
                    .ToSingleton ()
                    .CrossContext ();
            }


            // admob
            this.injectionBinder.Bind<IAdMediation> ().To<AdMediation>().ToSingleton();
        
        
            // SoundEngine
            this.injectionBinder.Bind<ISoundEngine> ()
                .To<SoundEngine> ().ToSingleton ().CrossContext ();

            // IRoutineRunner, like the ad mediation above, is not CrossContext, so each context
            // that runs mapBindings gets its own instance.
            this.injectionBinder.Bind<IRoutineRunner> ()
                .To<RoutineRunner> ().ToSingleton ();
        
            this.injectionBinder.Bind<IZombieController> ()
                .To<ZombieController> ().ToSingleton ();

            // ToValue hands this one pre-built PlayerDataResponse to every injection in this
            // context; the order of ToSingleton and ToValue in the chain does not matter, since
            // both only set options on the same binding.
            this.injectionBinder.Bind<PlayerDataResponse>()
                .ToSingleton ()
                .ToValue(new PlayerDataResponse());

            this.injectionBinder.Bind<INotificationService> ()
                .To<AndroidNotificationService> ()
                .ToSingleton ();
        
            // IBattleGameBridge is CrossContext, so any other context injecting it shares this
            // same BattleGameBridge instance.
            this.injectionBinder.Bind<IBattleGameBridge>()
                .To<BattleGameBridge>().ToSingleton().CrossContext();
        
            this.injectionBinder.Bind<ISaveGame> ()
                .ToValue (new SaveGame ())
                .ToSingleton ();
        
            // A concrete type bound with no To maps to itself, and ToSingleton makes the container
            // build one instance on first injection. The global:: prefix resolves the name from
            // the root namespace rather than from VellaDor.
            this.injectionBinder.Bind<global::EffectManager> ()
                .ToSingleton ();

            this.injectionBinder.Bind<VellaDor.Zombie.SignalManager> ()
                .ToSingleton ();

            this.injectionBinder.Bind<VellaDor.Zombie.ButtonController> ()
                .ToSingleton ();

            this.injectionBinder.Bind<VellaDor.Zombie.Controller.ExtraInformationManager> ()
                .ToSingleton ();

            this.injectionBinder.Bind<VellaDor.Zombie.GameObjectRoot> ()
                .ToSingleton ();

            // GoogleAchievementHandler is pre-built with new, so its constructor runs during
            // binding rather than at first injection.
            this.injectionBinder.Bind<VellaDor.Zombie.Service.GoogleAchievementHandler> ()
                .ToValue (new VellaDor.Zombie.Service.GoogleAchievementHandler ())
                .ToSingleton ();

            // RoomViewModelCollection is both pre-built and CrossContext, so every context
            // receives this exact collection object.
            this.injectionBinder.Bind<RoomViewModelCollection>()
                .ToSingleton()
                .ToValue(new RoomViewModelCollection()).CrossContext();

            this.injectionBinder.Bind<TotalItemData>()
                .ToSingleton ()
                .ToValue (new TotalItemData());

            this.injectionBinder.Bind<IGlobalGameState> ()
                .To<GameGlobalState>().ToSingleton();

            this.injectionBinder.Bind<VellaDor.Utils.AlleyDateTime> ()
                .ToSingleton ();


            // IPlayerData resolves to one PlayerData that is shared across contexts; as elsewhere,
            // putting ToSingleton before To changes nothing.
            this.injectionBinder.Bind<VellaDor.Zombie.IPlayerData> ()
                .ToSingleton().To<PlayerData>().CrossContext();

            this.injectionBinder.Bind<IWeaponAndAbilityCollection>().ToSingleton()
                .To<WeaponAndAbilityCollection>().CrossContext();

            // Unlike player data and the weapon collection, IRoomDataCollection stays local to
            // this context.
            this.injectionBinder.Bind<IRoomDataCollection> ()
                .ToSingleton().To<RoomDataCollection>();
            
            
            this.injectionBinder.Bind<IGlobalGameConfig>().To<GlobalGameConfig>().ToSingleton();
            
            this.injectionBinder.Bind<LogActionService> ()
            .ToSingleton().ToValue(new LogActionService());

            this.injectionBinder.Bind<ZombieConfig> ()
                .ToValue (new ZombieConfig ())
                .ToSingleton ();

            this.injectionBinder.Bind<RoomLevelUpAchievementConfig> ()
                .ToValue (new RoomLevelUpAchievementConfig ())
                .ToSingleton ();

            // This binding sits outside the firstContext check and is not CrossContext, so each
            // context that runs mapBindings gets its own FacebookService under the
            // SocialServiceProvider.Facebook name.
            this.injectionBinder.Bind<VellaDor.Zombie.Service.ISocialService> ()
                .To<FacebookService> ()
                .ToSingleton ()
                .ToName (SocialServiceProvider.Facebook);

            // IPopupController is CrossContext, so all contexts inject the same PopupController
            // instance.
            this.injectionBinder.Bind<IPopupController>()
                .To<PopupController>().ToSingleton().CrossContext();
                
            this.injectionBinder.Bind<ITotalLeaderboardData>()
                .To<TotalLeaderboardData>().ToSingleton();

            #region "Sequence Binding"

            // From here on, dispatching a bound signal makes the command binder run its command or
            // commands, and the signal's arguments can be injected into them. An unpooled binding
            // with one command, like this one, builds a new command object on every dispatch.
            this.commandBinder.Bind<VellaDor.Zombie.FirstUnlocked9thRoomSignal> ()
                .To<FirstUnlocked9thRoomCommand> ();


            // Once removes the binding after its first dispatch, so DailyDoubleCommand runs a
            // single time per context and later DailyDoubleSignal dispatches run nothing. In the
            // StartSignal chain below, Once likewise applies to the whole binding, not just to the
            // auto-save and auto-sync commands it follows.
            this.commandBinder.Bind<VellaDor.Zombie.DailyDoubleSignal> ()
                .To<DailyDoubleCommand> ().Once ();

            // Bind Start signal to a sequence of commands
            this.commandBinder.Bind<VellaDor.Zombie.StartSignal> ()
                .InSequence ()
                .To<StartCommand> ()
                .To<VellaDor.Zombie.Controller.LoadDataCommand> ()
                .To<CreateRoomCommand> ()
                .To<InitSignalManagerCommand> ()
                .To<AutoSaveGameCommand> ().Once ()
                .To<VellaDor.Zombie.Controller.AutoSynchronizeCommand> ().Once ();

            this.commandBinder.Bind<RoomRevenueCountdownFinishedSignal> ()
                .To<RoomRevenueCountdownFinishedCommand> ();


            // Pooled keeps finished CollectGasCommand objects and reuses them on later dispatches,
            // so a pooled command must not rely on field values left over from a previous run.
            this.commandBinder.Bind<VellaDor.Zombie.CollectGasSignal> ()
                .To<CollectGasCommand> ().Pooled ();

            // InSequence makes RoomLevelUpCommand finish before ReCalculateRoomRevenueCommand
            // starts, so the recalculation sees whatever the level-up changed; if the first
            // command fails, the second does not run.
            this.commandBinder.Bind<VellaDor.Zombie.RoomLevelUpSignal> ()
                .InSequence ()
                .To<RoomLevelUpCommand> ().Pooled ()
                .To<ReCalculateRoomRevenueCommand> ().Pooled ();


            // Finished and skipped video ads use separate signals, so each outcome runs only its
            // own command here.
            this.commandBinder.Bind<ViewVideoAdFinishedSignal> ()
                .To<ViewVideoAdFinishedCommand>();

            this.commandBinder.Bind<ViewVideoAdSkippedSignal> ()
                .To<ViewVideoAdsSkippedCommand>();


            this.commandBinder.Bind<CoffeeTimeActiveSignal> ()
                .To<CoffeeTimeActiveCommand>();

            this.commandBinder.Bind<FogAwayActiveSignal> ()
                .To<FogAwayActiveCommand>().Pooled();

            this.commandBinder.Bind<GetLuckySpinSignal> ()
                .To<GetLuckySpinCommand>();


            // Most of the Change bindings that follow are Pooled; ChangeSurvivorSignal and
            // ChangeToolboxSignal are not, so their commands are built fresh on every dispatch.
            this.commandBinder.Bind<VellaDor.Zombie.ChangeGasSignal> ()
                .To<ChangeGasCommand> ().Pooled ();

            this.commandBinder.Bind<VellaDor.Zombie.ChangeSurvivorSignal> ()
                .To<ChangeSurvivorCommand>();

            this.commandBinder.Bind<ChangeToolboxSignal>()
                .To<ChangeToolboxCommand>();

            this.commandBinder.Bind<VellaDor.Zombie.ChangeDiamondSignal> ()
                .To<ChangeDiamondCommand> ().Pooled ();
            
            this.commandBinder.Bind<ChangeLuckySpinSignal>()
                .To<ChangeLuckySpinCommand>().Pooled();

            this.commandBinder.Bind<VellaDor.Zombie.ChangeWeaponAndAblityCardQuantitySignal> ()
                .To<ChangeWeaponAndAbilityCardQuantityCommand> ().Pooled ();


            this.commandBinder.Bind<EquipWeaponAndAbilitySignal> ()
                .To<EquipWeaponAndAbilityCommand> ().Pooled ();

        
            this.commandBinder.Bind<VellaDor.Zombie.OpenChestSignal> ()
                .To<OpenChestCommand> ().Pooled ();

            this.commandBinder.Bind<OpenMultiChestsSignal>()
                .To<OpenMultiChestsCommand>();
        
            // PassingTimeSignal is pooled, so repeated dispatches reuse command objects instead of
            // allocating new ones.
            this.commandBinder.Bind<PassingTimeSignal> ()
                .To<PassingTimeCommand> ().Pooled ();

            this.commandBinder.Bind<PauseSignal> ()
                .To<PauseCommand> ();

            this.commandBinder.Bind<ResumeSignal> ()
                .To<ResumeCommand> ();

            this.commandBinder.Bind<QuitGameSignal> ()
                .To<QuitGameCommand> ();

            // InSequence comes after the To calls but still applies to the whole binding:
            // TapOnZombieCommand runs first and KillZombieCommand runs only after it finishes, in
            // the order the To calls were made.
            this.commandBinder.Bind<TapOnZombieSignal> ()
                .To<TapOnZombieCommand> ()
                .To<KillZombieCommand> ()
                .InSequence ();
        
            this.commandBinder.Bind<RoomUnlockSignal> ()
                .To<RoomUnlockCommand> ();
        
            this.commandBinder.Bind<RoomUnlockSuccessSignal> ()
                .To<RoomUnlockSuccessComand> ();

        
            // TapCommand finishes before PlayerLevelUpCommand starts. Pooled is set on the binding
            // as a whole, so both commands in this sequence are pooled, not only TapCommand.
            this.commandBinder.Bind<VellaDor.Zombie.TapSignal> ()
                .InSequence ()
                .To<TapCommand> ().Pooled ()
                .To<PlayerLevelUpCommand> ();


            
            this.commandBinder.Bind<VellaDor.Zombie.GatherSurvivorSignal> ()
                .To<GatherSurvivorCommand> ()
                ;

            this.commandBinder.Bind<VellaDor.Zombie.MovingOnStartSignal> ()
                .To<MovingOnStartCommand> ()
                ;

            this.commandBinder.Bind<VellaDor.Zombie.BuyItemSignal> ()
                .To<BuyItemCommand> ().Pooled ()
                ;

            this.commandBinder.Bind<BackButtonSignal>()
                .To<BackButtonCommand>();

            this.commandBinder.Bind<CheckAdsSignal>()
                .To<CheckAdsCommand>();

            this.commandBinder.Bind<FacebookExtendTimeSignal>()
                .To<FacebookExtendTimeCommand>();
            this.commandBinder.Bind<AddFacebookFriendFinishedSignal>()
                .To<AddFacebookFriendFinishedCommand>();

            this.commandBinder.Bind<OpenBluePrintBoxSignal>()
                .To<OpenBluePrintBoxCommand>();

            this.commandBinder.Bind<UpgradeRoomWithBluePrintSignal>()
                .To<UpgradeRoomWithBluePrintCommand>();
            this.commandBinder.Bind<BuySpecialBoxSignal>()
                .To<BuySpecialBoxCommand>();
            this.commandBinder.Bind <ToolboxBonusSignal>()
                .To<ToolboxBonusCommand>().Pooled();

            this.commandBinder.Bind<YoloBoostAnimationSignal>()
                .To<YoloBoostAnimationCommand>().Pooled();

            // The leaderboard push, fetch and rank signals all use pooled bindings with a single
            // command each.
            this.commandBinder.Bind<PushLeaderboardSignal>()
                .To<PushLeaderboardCommand>()
                .Pooled();          

            this.commandBinder.Bind<PushAllLeaderboardSignal>()
                .To<PushAllLeaderboardCommand>()
                .Pooled();   

            this.commandBinder.Bind<GetLeaderboardSignal>()
                .To<GetLeaderboardCommand>()
                .Pooled();   
                
            this.commandBinder.Bind<GetAllLeaderboardSignal>()
                .To<GetAllLeaderboardCommand>()
                .Pooled();   

            this.commandBinder.Bind<GetPlayerRankSignal>()
                .To<GetPlayerRankCommand>()
                .Pooled();  

            #endregion

            #region "Mapping Binding"

            // Each mediation binding below tells the container to create the given mediator for
            // every instance of the view type when that view registers with the context, and to
            // inject it, giving one mediator per view instance.
            this.mediationBinder.Bind<RoomHUDView> ()
                .ToMediator<RoomHUDMediator>();

            this.mediationBinder.Bind<PlayerInfoView> ()
                .ToMediator<PlayerInfoMediator>();

            this.mediationBinder.Bind<RoomView> ()
                .ToMediator<RoomMediator>();

            this.mediationBinder.Bind<LevelUpView> ()
                .ToMediator<LevelUpMediator>();

            this.mediationBinder.Bind<RootView> ().ToMediator<RootMeditator> ();

            this.mediationBinder.Bind<UIUpgradeView> ().ToMediator<UIUpgradeMediator> ();

            this.mediationBinder.Bind<UIItemElementView> ().ToMediator<UIItemElementMediator> ();

            this.mediationBinder.Bind<PlayerInfoPopupView> ().ToMediator<PlayerInfoPopupMediator> ();

            this.mediationBinder.Bind<ProgressSyncPopupView> ().ToMediator<ProgressSyncPopupMediator> ();

            this.mediationBinder.Bind<ProgressSyncSuccessPopupView> ().ToMediator<ProgressSyncSuccessPopupMediator> ();

            this.mediationBinder.Bind<ProgressSyncConfirmPopupView>().ToMediator<ProgressSyncConfirmPopupMediator>();

            this.mediationBinder.Bind<OpenBlueBoxView>().ToMediator<OpenBlueBoxMediator>();

            this.mediationBinder.Bind<ToolBoxPopupView>().ToMediator<ToolBoxPopupMediator>();

            this.mediationBinder.Bind<BluePrintUnavailablePopupView>().ToMediator<BluePrintUnavailablePopupMediator>();
        
            this.mediationBinder.Bind<UIButtonLuckyWheelView>().ToMediator<UIButtonLuckyWheelMediator>();

            this.mediationBinder.Bind<LuckyWheelOverviewView>().ToMediator<LuckyWheelOverviewMediator>();

            this.mediationBinder.Bind<LuckySpinStartView>().ToMediator<LuckySpinStartMediator>();

            this.mediationBinder.Bind<LuckySpinEndView>().ToMediator<LuckySpinEndMediator>();

            this.mediationBinder.Bind<TripleRewardPopupView>().ToMediator<TripleRewardPopupMediator> ();
            this.mediationBinder.Bind<SurvivorInfoPopupView>().ToMediator<SurvivorInfoPopupMediator> ();
            this.mediationBinder.Bind<CommingBackPopupView>().ToMediator<CommingBackPopupMediator> ();

            this.mediationBinder.Bind<NoInternetPopupView>().ToMediator<NoInternetPopupMediator>();

            this.mediationBinder.Bind<MovingOnPreperationPopupView>().ToMediator<MovingOnPreparationPopupMediator>();

            this.mediationBinder.Bind<MovingOnReadyPopupView>().ToMediator<MovingOnReadyPopupMediator>();

            this.mediationBinder.Bind<MovingOnFinishedPopupView>().ToMediator<MovingOnFinishedPopupMediator>();

            this.mediationBinder.Bind<FogAwayFinishPopupView>().ToMediator<FogAwayFinishPopupMediator>();

            this.mediationBinder.Bind<FogAwayStartPopupView>().ToMediator<FogAwayStartPopupMediator>();

            this.mediationBinder.Bind<CoffeeTimeStartPopupView>().ToMediator<CoffeeTimeStartPopupMediator>();

            this.mediationBinder.Bind<CoffeeTimeFinishPopupView>().ToMediator<CoffeeTimeFinishPopupMediator>();

            this.mediationBinder.Bind<PaydayPopupStartView>().ToMediator<PaydayPopupStartMediator>();

            this.mediationBinder.Bind<PaydayPopupFinishView>().ToMediator<PaydayPopupFinishMediator>();

            this.mediationBinder.Bind<RateUsPopupView>().ToMediator<RateUsPopupMediator>();

            this.mediationBinder.Bind<SpendSurvivorConfirmView>().ToMediator<SpendSurvivorConfirmMediator>();

            this.mediationBinder.Bind<FacebookLoginPopupView>().ToMediator<FacebookLoginPopupMediator>();

            this.mediationBinder.Bind<VariableShopOfferButtonView>().ToMediator<VariableShopOfferButtonMediator>();

            this.mediationBinder.Bind<SaleOffPopUpView>().ToMediator<SaleOffPopUpMediator>();

            this.mediationBinder.Bind<VariableShopOfferRewardView>().ToMediator<VariableShopOfferRewardMediator>();

            this.mediationBinder.Bind<BattleStartedPopupView>().ToMediator<BattleStartedPopupMediator>();

            this.mediationBinder.Bind<BattleReadyPopupView> ().ToMediator<BattleReadyPopupMediator> ();

            this.mediationBinder.Bind<BattleResultPopupView> ().ToMediator<BattleResultPopupMediator> ();

            this.mediationBinder.Bind<BattleRewardPopupView>().ToMediator<BattleRewardPopupMediator>();

            this.mediationBinder.Bind<BattleBonusGiftPopupView>().ToMediator<BattleBonusGiftPopupMediator>();

            this.mediationBinder.Bind<BattleBonusGiftResultView>().ToMediator<BattleBonusGiftResultMediator>();

            this.mediationBinder.Bind<FinishAllBattlePopupView>().ToMediator<FinishAllBattlePopupMediator>();

            this.mediationBinder.Bind<ChestInfoView>().ToMediator<ChestInfoMediator>();

            this.mediationBinder.Bind<OpenChestPopupView>().ToMediator<OpenChestPopupMediator>();

            this.mediationBinder.Bind<ChestRewardItemView>().ToMediator<ChestRewardItemMediator>();

            this.mediationBinder.Bind<DailyRewardPopupView>().ToMediator<DailyRewardPopupMediator>();

            this.mediationBinder.Bind<DailyRewardItemView>().ToMediator<DailyRewardItemMediator>();

            this.mediationBinder.Bind<CloseButtonView>().ToMediator<CloseButtonMediator>();

            this.mediationBinder.Bind<GoView>().ToMediator<GoMediator>();

            this.mediationBinder.Bind<BattleButtonView>().ToMediator<BattleButtonMediator>();

            this.mediationBinder.Bind<InventoryView>().ToMediator<InventoryMediator>();

            this.mediationBinder.Bind<InventoryItemView>().ToMediator<InventoryItemMediator>();

            this.mediationBinder.Bind<WeaponAndAbilityInfoPopupView>().ToMediator<WeaponAndAbilityInfoPopupMediator>();

            this.mediationBinder.Bind<UpgradeItemPopupView>().ToMediator<UpgradeItemPopupMediator>();



            this.mediationBinder.Bind<ConfirmationPopupView>().ToMediator<ConfirmationPopupMediator>();

            this.mediationBinder.Bind<InventoryFadeBackGroundView>()
                .ToMediator<InventoryFadeBackGroundMediator>();

            this.mediationBinder.Bind<InventoryPantryView>()
                .ToMediator<InventoryPantryMediator>();

            this.mediationBinder.Bind<RoomInforView>().ToMediator<RoomInforMediator>();
            this.mediationBinder.Bind<RoomAchievementItemView>().ToMediator<RoomAchievementItemMediator>();

            this.mediationBinder.Bind<UIMovingOnHelperView>()
                .ToMediator<UIMovingOnHelperMediator>();

            this.mediationBinder.Bind<UIHUDBottomButtonView>()
                .ToMediator<UIHUDBottomButtonMediator>();

            this.mediationBinder.Bind<RestartMovingOnElementView>()
                .ToMediator<RestartMovingOnElementMediator>();

            this.mediationBinder.Bind<UIShopView>()
                .ToMediator<UIShopMediator>();

            this.mediationBinder.Bind<UIIngameNotificationView>()
                .ToMediator<UIIngameNotificationMediator>();

            this.mediationBinder.Bind<CoffeeTimeView>()
                .ToMediator<CoffeeTimeMediator>();

            this.mediationBinder.Bind<FogAwayView>()
                .ToMediator<FogAwayMediator>();

            // Walker, TutorialWalker and FlyPig are mediated the same way as the UI views, so
            // these scene objects also get mediators when they register.
            this.mediationBinder.Bind<Walker>()
                .ToMediator<WalkerMediator>();


            this.mediationBinder.Bind<TutorialWalker> ()
                .ToMediator<TutorialWalkerMediator> ();

            this.mediationBinder.Bind<FlyPig> ()
                .ToMediator<FlyPigMediator> ();



            this.mediationBinder.Bind<AddFriendView>()
                .ToMediator<AddFriendMediator>();

            this.mediationBinder.Bind<FacebookFriendListView>()
                .ToMediator<FacebookFriendListMediator>();

            this.mediationBinder.Bind<FriendAvaItemView>()
                .ToMediator<FriendAvaItemMediator>();

            this.mediationBinder.Bind<UIFacebookCountDownView>()
                .ToMediator<UIFacebookCountDownMediator>();
            
            this.mediationBinder.Bind<UIFacebookExtendTimePopupView>()
                .ToMediator<UIFacebookExtendTimePopupMediator>();

            this.mediationBinder.Bind<UIPopupPanelView>()
                .ToMediator<UIPopupPanelMediator>();

            this.mediationBinder.Bind<OpenBlueBoxPopupView>()
                .ToMediator<OpenBlueBoxPopupMediator>();

            this.mediationBinder.Bind<TotalbluePrintPopupView>()
                .ToMediator<TotalBluePrintsPopupMediator>();

            this.mediationBinder.Bind<SeasonRankPopupRewardView>().ToMediator<SeasonRankRewardPopupMediator>();
            this.mediationBinder.Bind<SeasonUpRankRewardPopupView>().ToMediator<SeasonUpRankRewardPopupMediator>();
            this.mediationBinder.Bind<BattleModePopupView>().ToMediator<BattleModePopupMediator>();
            this.mediationBinder.Bind<RankingTiersPopupView>().ToMediator<RankingTiersPopupMediator>();
            this.mediationBinder.Bind<UIRankItemElementView>().ToMediator<UIRankItemElementMediator>();
            this.mediationBinder.Bind<SeasonWaveRewardView>().ToMediator<SeasonWaveRewardMediator>();
            this.mediationBinder.Bind<SeasonBattlePopupView>().ToMediator<SeasonBattlePopupMediator>();
            this.mediationBinder.Bind<SeasonRulePopupView>().ToMediator<SeasonRulePopupMediator>();
            this.mediationBinder.Bind<UIRankTierItemElementView>().ToMediator<UIRankTierItemElementMediator>();
            this.mediationBinder.Bind<PlayerNameRequestView>().ToMediator<PlayerNameRequestMediator>();
            this.mediationBinder.Bind<WaveElementView>().ToMediator<WaveElementMediator>();

            #endregion
        }


        /// <summary>
        /// Adds nothing to the base step that runs after mapBindings; this override is the place
        /// for work that needs every binding above to exist.
        /// </summary>
        protected override void postBindings () {
            base.postBindings ();
        }
    }
}
