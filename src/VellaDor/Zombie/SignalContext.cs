/*
 * Declares the game's StrangeIoC signal types and the context that wires them up. Each signal
 * class is an empty subclass of Signal, and its generic arguments set the payload a Dispatch call
 * must pass and listeners receive, in that order. SignalContext replaces the command binder with a
 * signal-aware one and scans VellaDor.Zombie namespaces for annotated classes. On Launch it fires
 * StartSignal before the base launch step.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.context.impl;
using strange.extensions.command.api;
using strange.extensions.command.impl;

namespace VellaDor.Zombie
{
    /// <summary>
    /// All signals in the game
    /// </summary>
    public class RoomUnlockSuccessSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData>
    {

    }

    /// <summary>
    /// Parameterless signals such as this carry no data; listeners learn only that the event
    /// happened.
    /// </summary>
    public class MovingOnSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class GatherSurvivorSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class MovingOnStartSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Survivor amounts are sent as BigDouble rather than a built-in numeric type, and so are gas
    /// and diamond changes below.
    /// </summary>
    public class ChangeSurvivorSignal : strange.extensions.signal.impl.Signal<VellaDor.Big.BigDouble>
    {

    }

    /// <summary>
    /// Listeners get the BigDouble amount first and a bool second, and callers must dispatch both.
    /// </summary>
    public class ChangeGasSignal : strange.extensions.signal.impl.Signal<VellaDor.Big.BigDouble, bool>
    {

    }

    public class ChangeToolboxSignal : strange.extensions.signal.impl.Signal<int>
    {

    }

    public class ChangeDiamondSignal : strange.extensions.signal.impl.Signal<VellaDor.Big.BigDouble>
    {

    }

    /// <summary>
    /// The payload is a string and an int, the same shape as EquipWeaponAndAbilitySignal, so the
    /// two signals differ only by type.
    /// </summary>
    public class ChangeWeaponAndAblityCardQuantitySignal : strange.extensions.signal.impl.Signal<string, int>
    {
        
    }

    public class EquipWeaponAndAbilitySignal : strange.extensions.signal.impl.Signal<string, int>
    {
        
    }

    public class OpenChestSignal : strange.extensions.signal.impl.Signal<VellaDor.Database.Google.ChestType, bool>
    {

    }

    public class OpenMultiChestsSignal : strange.extensions.signal.impl.Signal<float>
    {

    }

    public class BuyItemSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.Model.ItemData>
    {

    }

    public class ViewVideoAdFinishedSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.Service.IAdService>
    {

    }

    public class ViewVideoAdSkippedSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class AutoCollectProudctionSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class CoffeeTimeActiveSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class FacebookExtendTimeSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class FogAwayActiveSignal : strange.extensions.signal.impl.Signal<bool, int>
    {

    }

    public class TapOnZombieSignal : strange.extensions.signal.impl.Signal<IZombie>
    {

    }

    public class GetLuckySpinSignal : strange.extensions.signal.impl.Signal<bool, int>
    {

    }

    public class FirstUnlocked9thRoomSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class OpenBluePrintBoxSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// The argument order here is room data and then mediator, the reverse of the other room
    /// signals, so listeners must declare their parameters in this order.
    /// </summary>
    public class UpgradeRoomWithBluePrintSignal : strange.extensions.signal.impl.Signal<IRoomData, VellaDor.Zombie.UI.RoomMediator>
    {

    }

    public class GetOneBluePrintSignal : strange.extensions.signal.impl.Signal<int>
    {

    }

    public class DailyDoubleSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class BuySpecialBoxSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class BackButtonSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class CheckAdsSignal : strange.extensions.signal.impl.Signal
    {
    }

    /// <summary>
    /// Takes an int and then a string, while GetAllLeaderboardSignal takes only the string.
    /// </summary>
    public class GetLeaderboardSignal : strange.extensions.signal.impl.Signal<int, string>
    {

    }

    public class GetAllLeaderboardSignal : strange.extensions.signal.impl.Signal<string>
    {

    }

    public class PushLeaderboardSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class PushAllLeaderboardSignal : strange.extensions.signal.impl.Signal<string, SeasonData>
    {

    }

    public class GetPlayerRankSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class StartSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class PauseSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class ResumeSignal : strange.extensions.signal.impl.Signal<int>
    {

    }

    public class QuitGameSignal : strange.extensions.signal.impl.Signal
    {

    }

    public class TapSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData>
    {

    }

    public class CollectGasSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData>
    {

    }

    public class RoomRevenueCountdownFinishedSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData>
    {

    }

    public class RoomUnlockSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData>
    {

    }

    /// <summary>
    /// Adds a third bool argument to the mediator and room-data pair, so listeners here take three
    /// parameters where the other room signals take two.
    /// </summary>
    public class RoomLevelUpSignal : strange.extensions.signal.impl.Signal<VellaDor.Zombie.UI.RoomMediator, IRoomData, bool>
    {

    }

    public class ChangeLuckySpinSignal : strange.extensions.signal.impl.Signal<int>
    {

    }

    public class ToolboxBonusSignal : strange.extensions.signal.impl.Signal<string, float>
    {

    }

    public class YoloBoostAnimationSignal : strange.extensions.signal.impl.Signal<float>
    {

    }

    public class AddFacebookFriendFinishedSignal : strange.extensions.signal.impl.Signal<System.Collections.Generic.List<string>>
    {

    }

    public class ButtonClickSignal : strange.extensions.signal.impl.Signal
    {

    }

    /// <summary>
    /// Extends MVCSContext, so it inherits that context's core bindings and changes only the
    /// command binder, the startup step and class scanning.
    /// </summary>
    public class SignalContext : MVCSContext
    {
        /// <summary>
        /// The MonoBehaviour passed in becomes the context view that anchors this context in the
        /// scene.
        /// </summary>
        public SignalContext(MonoBehaviour contextView) : base(contextView)
        {
        }

        protected override void addCoreComponents()
        {
            // The base bindings are created first, so the default ICommandBinder exists before it
            // is replaced.
            base.addCoreComponents();
            // The default binding is removed and rebound to SignalCommandBinder as a singleton, so
            // every injection of ICommandBinder gets the one binder that maps signals to commands.
            injectionBinder.Unbind<ICommandBinder>();
            injectionBinder.Bind<ICommandBinder>().To<SignalCommandBinder>().ToSingleton();
        }

        //This is where the application starts
        public override void Launch()
        {
            // StartSignal is resolved through the injection binder, so it must already be bound
            // when Launch runs.
            StartSignal startSignal = injectionBinder.GetInstance<StartSignal>();
            startSignal.Dispatch();
            // Because dispatch comes before base.Launch, commands and listeners on StartSignal run
            // ahead of the base context's launch step.
            base.Launch();
        }

        protected override void mapBindings()
        {
            // The base call keeps the MVCSContext default mappings before the annotation scan adds
            // more.
            base.mapBindings();
            // Only annotated classes in namespaces beginning with VellaDor.Zombie are bound
            // implicitly; classes moved outside that prefix lose their bindings.
            implicitBinder.ScanForAnnotatedClasses(new string[] { "VellaDor.Zombie" });
        }
    }
}
