/*
 * One ad network behind a common surface: zone ID strings for each zone, the zone playing now, the
 * provider, and calls to load, check and show videos. Four callbacks each take an IAdService.
 */
using System.Collections.Generic;



namespace VellaDor.Zombie.Service
{
    public interface IAdService
    {
        VideoStarted onVideoStarted { get; set; }
        VideoFinished onVideoFinished { get; set; }
        VideoFailed onVideoFailed { get; set; }
        VideoSkipped onVideoSkipped { get; set; }

        Dictionary<Zone,string> zoneData { get; set; }

        Zone currentZonePlay { get; set; }

        AdProvider Provider { get; }

        string getZoneID(Zone zone);

        void Initialize();

        void RequestVideoAds();

        bool HasVideoAds(Zone zone);

        bool CacheVideosAds();

        void ShowVideoAds(Zone zone);

        /// <summary>
        /// The On methods return IAdService, so registrations can be chained, as in
        /// service.OnVideoStarted(a).OnVideoFinished(b).
        /// </summary>
        IAdService OnVideoStarted(VideoStarted callback);

        IAdService OnVideoFinished(VideoFinished callback);

        IAdService OnVideoFailed(VideoFailed callback);

        IAdService OnVideoSkipped(VideoSkipped callback);
    }
}
