/*
 * Analytics service whose constructor and Init are both empty; Init ignores its tracking ID and
 * production flag.
 */
using com.adjust.sdk;
using VellaDor.Database.Google;

namespace VellaDor.Service.Analytics
{
    public class AdjustAnalyticsService : IGameAnalyticsService
    {
		public AdjustAnalyticsService()
		{

		}

        public void Init(string trackingID, bool production)
        {

        }
    }
}
