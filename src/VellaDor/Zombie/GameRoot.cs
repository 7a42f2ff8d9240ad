using strange.extensions.context.impl;

namespace VellaDor.Zombie
{
	/// <summary>
	/// Root of the game scene, as LoadingGameRoot is of the loading scene: builds GameContext, and
	/// every view beneath it registers with that context.
	/// </summary>
	public class GameRoot : ContextView
	{
		void Awake ()
		{
			context = new GameContext (this);
		}
	}
}
