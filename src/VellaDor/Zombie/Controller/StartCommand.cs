/*
 * Sets up the game at start. It initialises the math helpers and clears pending notifications. It
 * adds the game loop to the context view and binds it as the IGameTimer, then wires the ad
 * mediation callbacks to game events. It also writes and reads a timestamp 24 hours ahead and
 * initialises in-app purchases. The timer binding comes before anything that injects IGameTimer
 * can be resolved.
 */
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using VellaDor.Zombie.Service;
using UnityEngine;
using VellaDor.Utils;
using System;
using VellaDor.Zombie.UI;
using I2.Loc;
using TDTK;

namespace VellaDor.Zombie.Controller
{
    public class StartCommand : Command
    {
        [Inject(ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { set; get; }

        [Inject(ContextKeys.CONTEXT)]
        public IContext context { set; get; }

        [Inject(ContextKeys.CONTEXT_DISPATCHER)]
        public IEventDispatcher dispatcher { set; get; }

        [Inject]
        public RoomViewModelCollection roomViewModels { set; get; }

        [Inject]
        public IAdMediation adServices { set; get; }

        [Inject]
        public GameObjectRoot root { set; get; }

        [Inject]
        public ButtonController buttonController { set; get; }

        [Inject]
        public SignalManager signalManager { set; get; }

        [Inject]
        public INotificationService notificationService { set; get; }

        [Inject]
        public AlleyDateTime dateTime { set; get; }

        [Inject]
        public ExtraInformationManager extraInfo { set; get; }

        [Inject]
        public LogActionService logActionService { set; get; }

        public override void Execute()
        {
            ZombieMath.Init();
            notificationService.CancelAllMessage();

            // The GameLoop component is added to the context view, so it lives as long as that
            // object. It is then bound as a value so that every later injection of IGameTimer gets
            // this same instance.
            IGameTimer timer = (IGameTimer)contextView.AddComponent<GameLoop>();
            root.zombie = GameObject.FindGameObjectWithTag("ZombieRoot");

            injectionBinder.Bind<IGameTimer>().ToValue(timer);

            ServiceLocator.Get<AdMediation>().Initialize();
            // Each video callback forwards the ad provider to the SignalManager dispatcher as a
            // game event. Commands such as ViewVideoAdFinishedCommand and
            // ViewVideoAdsSkippedCommand can then react to it.
            ServiceLocator.Get<AdMediation>().OnVideoStarted(adsProvider =>
                ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.VideoAdsStarted, adsProvider));

            ServiceLocator.Get<AdMediation>().OnVideoFinished(adsProvider =>
                ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.VideoAdsFinished, adsProvider));

            ServiceLocator.Get<AdMediation>().OnVideoSkipped(adsProvider =>
                ServiceLocator.Get<SignalManager>().dispatcher.Dispatch(GameEvent.VideoAdsSkipped, adsProvider));

            DateTime currentTime = dateTime.Now();

            // The timestamp is written first, so the read on the next line sees the value just
            // stored.
            AlleyDateTime.WriteTimestamp(currentTime.AddHours(24));
            dateTime.CurrentTime = AlleyDateTime.ReadTimestamp(dateTime.Now().AddHours(24));

            // InitEvent comes after Initialize and the three callback registrations.
            ServiceLocator.Get<AdMediation>().InitEvent();

            // The store is reached through ServiceLocator once it has been set up here.
            new VellaDor.Service.IAPService().Initialize();
        }
    }
}
