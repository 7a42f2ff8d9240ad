// Plain stand-in for the outside sign-in services: the names the social services are bound under.
namespace VellaDor.Zombie.Service
{
	public enum SocialServiceProvider
	{
		GooglePlay,
		Facebook
	}
}
