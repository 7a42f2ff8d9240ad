// Plain stand-in for the outside video-ad network: a video plays at once and is reported finished (the next one skipped when asked).
using System.Collections.Generic;

namespace VellaDor.Zombie.Service
{
	public class AdMobService : IAdService
	{
		public VideoStarted onVideoStarted { get; set; }
		public VideoFinished onVideoFinished { get; set; }
		public VideoFailed onVideoFailed { get; set; }
		public VideoSkipped onVideoSkipped { get; set; }

		public Dictionary<Zone, string> zoneData { get; set; }

		public Zone currentZonePlay { get; set; }

		public AdProvider Provider { get { return AdProvider.AdMob; } }

		/// <summary>
		/// When set, the next video is reported skipped instead of finished (the viewer closed it).
		/// </summary>
		public bool skipVideos { get; set; }

		public AdMobService()
		{
			zoneData = new Dictionary<Zone, string>();
		}

		public string getZoneID(Zone zone)
		{
			string id;
			return zoneData.TryGetValue(zone, out id) ? id : zone.ToString();
		}

		public void Initialize()
		{
			foreach (Zone zone in System.Enum.GetValues(typeof(Zone)))
			{
				zoneData[zone] = zone.ToString();
			}
		}

		public void RequestVideoAds()
		{
		}

		/// <summary>
		/// A video is always at hand.
		/// </summary>
		public bool HasVideoAds(Zone zone)
		{
			return true;
		}

		public bool CacheVideosAds()
		{
			return true;
		}

		public void ShowVideoAds(Zone zone)
		{
			currentZonePlay = zone;
			if (onVideoStarted != null)
				onVideoStarted(this);
			if (skipVideos)
			{
				skipVideos = false;
				if (onVideoSkipped != null)
					onVideoSkipped(this);
			}
			else if (onVideoFinished != null)
			{
				onVideoFinished(this);
			}
		}

		public IAdService OnVideoStarted(VideoStarted callback)
		{
			onVideoStarted += callback;
			return this;
		}

		public IAdService OnVideoFinished(VideoFinished callback)
		{
			onVideoFinished += callback;
			return this;
		}

		public IAdService OnVideoFailed(VideoFailed callback)
		{
			onVideoFailed += callback;
			return this;
		}

		public IAdService OnVideoSkipped(VideoSkipped callback)
		{
			onVideoSkipped += callback;
			return this;
		}
	}
}
