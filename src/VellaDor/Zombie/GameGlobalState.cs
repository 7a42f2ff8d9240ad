using VellaDor.Utils;

namespace VellaDor.Zombie
{
	/// <summary>
	/// The state the game is in, shared by injection as IGlobalGameState and through ServiceLocator
	/// as GameGlobalState. It starts in Normal.
	/// </summary>
	public class GameGlobalState : IGlobalGameState
	{
		public GameState currentState { get; set; }

		[PostConstruct]
		public void PostConstruct()
		{
			ServiceLocator.Set<GameGlobalState>(this);
		}
	}
}
