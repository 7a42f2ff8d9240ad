using VellaDor.Utils;

namespace VellaDor.Zombie.Service
{
	/// <summary>
	/// Shows the video ads of one provider and hands its events on to the callbacks registered
	/// here. It is bound as IAdMediation and also reached through ServiceLocator as AdMediation.
	/// </summary>
	public class AdMediation : IAdMediation
	{
		public AdMobService provider = new AdMobService();

		private VideoStarted videoStarted;
		private VideoFinished videoFinished;
		private VideoSkipped videoSkipped;

		public bool IsShowing { get; set; }

		public bool IsCompleted { get; set; }

		public AdMediation()
		{
			ServiceLocator.Set<AdMediation>(this);
		}

		public void Initialize()
		{
			provider.Initialize();
		}

		public void OnVideoStarted(VideoStarted callback)
		{
			videoStarted += callback;
		}

		public void OnVideoFinished(VideoFinished callback)
		{
			videoFinished += callback;
		}

		public void OnVideoSkipped(VideoSkipped callback)
		{
			videoSkipped += callback;
		}

		/// <summary>
		/// Listens to the provider once its callbacks are set: a start marks a video as showing, a
		/// finish or a skip (a failure counts as a skip) marks it as done.
		/// </summary>
		public void InitEvent()
		{
			provider.OnVideoStarted(OnProviderVideoStarted)
				.OnVideoFinished(OnProviderVideoFinished)
				.OnVideoSkipped(OnProviderVideoSkipped)
				.OnVideoFailed(OnProviderVideoFailed);
		}

		public void ShowVideoAds(Zone zone)
		{
			provider.ShowVideoAds(zone);
		}

		public bool IsVideoAdsAvaliable(Zone zone)
		{
			return provider.HasVideoAds(zone);
		}

		public void RequestVideoAds()
		{
			provider.RequestVideoAds();
		}

		void OnProviderVideoStarted(IAdService adService)
		{
			IsShowing = true;
			IsCompleted = false;
			if (videoStarted != null)
				videoStarted(adService);
		}

		void OnProviderVideoFinished(IAdService adService)
		{
			IsShowing = false;
			IsCompleted = true;
			if (videoFinished != null)
				videoFinished(adService);
		}

		void OnProviderVideoSkipped(IAdService adService)
		{
			IsShowing = false;
			IsCompleted = true;
			if (videoSkipped != null)
				videoSkipped(adService);
		}

		void OnProviderVideoFailed(IAdService adService)
		{
			OnProviderVideoSkipped(adService);
		}
	}
}
