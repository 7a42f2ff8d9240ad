// Plain stand-in for the outside analytics services: the names the services are bound under.
namespace VellaDor.Service
{
	public enum AnalyticProvider
	{
		Google,
		Facebook,
		Adjust,
		Flury
	}
}
