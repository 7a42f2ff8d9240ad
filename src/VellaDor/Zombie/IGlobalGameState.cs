/*
 * Holds the current GameState, which any holder can read and write.
 */
namespace VellaDor.Zombie
{
	public interface IGlobalGameState
	{
		GameState currentState { get; set; }
	}
}
