/// <summary>
/// The sorting layers of the game's sprites and texts, from the back to the front. Kept in the
/// global namespace, apart from the engine's own SortingLayer.
/// </summary>
public enum SortingLayer
{
	Game,
	UI,
	TopBar
}
