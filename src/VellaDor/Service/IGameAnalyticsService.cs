// Plain stand-in for the outside analytics services: the interface the game's services answer to.
namespace VellaDor.Service
{
	public interface IGameAnalyticsService
	{
		void Init(string trackingID, bool production);
	}
}
