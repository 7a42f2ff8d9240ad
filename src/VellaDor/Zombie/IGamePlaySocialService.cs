// Plain stand-in for the outside game-play sign-in service: the achievement part of the social service.
using VellaDor.Zombie.Service;

namespace VellaDor.Zombie
{
	public interface IGamePlaySocialService : ISocialService
	{
		void ShowAchievement();

		void UnlockAchievement(string achievementID);
	}
}
