using UnityEngine;

/// <summary>
/// Moves a sprite or a text onto one of the game's sorting layers.
/// </summary>
public static class SortingLayerExtension
{
	public static void ChangeSortLayer (this tk2dBaseSprite sprite, SortingLayer layer)
	{
		sprite.GetComponent<Renderer> ().sortingLayerName = layer.ToString ();
	}

	public static void ChangeSortLayer (this tk2dTextMesh text, SortingLayer layer)
	{
		text.GetComponent<Renderer> ().sortingLayerName = layer.ToString ();
	}
}
