/*
 * Ad mediation contract: showing and completed flags, setup, video start and finish callbacks, an
 * availability check for each zone, and calls to show and request videos.
 */
namespace VellaDor.Zombie.Service
{
	public interface IAdMediation
	{
		bool IsShowing { get; set; }

		bool IsCompleted { get; set; }

		void Initialize();

		void OnVideoStarted( VideoStarted callback );

		void OnVideoFinished( VideoFinished callback );

		void ShowVideoAds( Zone zone );

		bool IsVideoAdsAvaliable( Zone zone );

		void RequestVideoAds();
	}
}
