/*
 * Sets up the loading scene's dependency context: LoadingGameRoot creates a LoadingContext in
 * Awake. The context binds a social service and four analytics services, each provider under its
 * own name, as cross-context singletons along with ServerDataResponse, and maps StartSignal to
 * LoadingCommand. Awake also sizes the tk2d camera from the screen aspect.
 */
using UnityEngine;
using VellaDor.Zombie.Controller;
using VellaDor.Zombie.Model;
using DG.Tweening;
using strange.extensions.context.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using VellaDor.Zombie.Common;
using strange.extensions.context.api;
using strange.framework.impl;
using VellaDor.Zombie.Service;
using VellaDor.Service;
using VellaDor.Service.Analytics;
using VellaDor.Zombie.Service.Server;

namespace VellaDor.Zombie
{
	public class LoadingContext : SignalContext
	{
		public LoadingContext (MonoBehaviour contextView) : base (contextView)
		{
		}
		protected override void mapBindings ()
		{
			base.mapBindings ();
			// GooglePlayService answers both interfaces under the GooglePlay name, and
			// CrossContext lets other contexts inject these bindings.
			injectionBinder.Bind<ISocialService> ().Bind<IGamePlaySocialService> ().To<GooglePlayService> ().ToSingleton ().ToName (SocialServiceProvider.GooglePlay).CrossContext ();
			injectionBinder.Bind<IGameAnalyticsService> ().To<GoogleAnalyticsService> ().ToName (AnalyticProvider.Google).ToSingleton ().CrossContext ();
			injectionBinder.Bind<IGameAnalyticsService> ().To<FacebookAnalyticsService> ().ToName (AnalyticProvider.Facebook).ToSingleton ().CrossContext ();
			injectionBinder.Bind<IGameAnalyticsService> ().To<AdjustAnalyticsService> ().ToName (AnalyticProvider.Adjust).ToSingleton ().CrossContext ();
			injectionBinder.Bind<IGameAnalyticsService> ().To<FluryAnalyticsService> ().ToName (AnalyticProvider.Flury).ToSingleton ().CrossContext ();
			injectionBinder.Bind<ServerDataResponse> ().ToSingleton ().CrossContext ();
			commandBinder.Bind<StartSignal> ().To<LoadingCommand> ();
		}

		protected override void postBindings ()
		{
			base.postBindings ();
		}
	}
	public class LoadingGameRoot: ContextView {
		[Inject(ContextKeys.CONTEXT_DISPATCHER)]
		public IEventDispatcher dispatcher { get ;  set ; }
		void Awake () {
			context = new LoadingContext (this);
			// 1/aspect is height over width: 1080×2340 gives about 2.17, so the size is 55, and
			// 1080×1920 gives about 1.78, so it is 48; UpdateCameraMatrix applies the new size.
			GetComponent<tk2dCamera> ().CameraSettings.orthographicSize = (1f/Camera.main.aspect) > 1.9f ? 55 : 48;
			GetComponent<tk2dCamera> ().UpdateCameraMatrix ();
		}
		System.Collections.IEnumerator Start ()
		{
			yield return null;
		}
	}
}
