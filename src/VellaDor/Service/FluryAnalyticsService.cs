// Plain stand-in for the outside Flury analytics service: records what it is given, sends nothing.
namespace VellaDor.Service
{
	public class FluryAnalyticsService : IGameAnalyticsService
	{
		public string trackingID { get; private set; }

		public bool production { get; private set; }

		public void Init(string trackingID, bool production)
		{
			this.trackingID = trackingID;
			this.production = production;
		}
	}
}
